// Stand-in for DevExpress WinForms v20.1 (DevExpress.XtraEditors and DevExpress.XtraEditors.DXErrorProvider):
// each editor derives from the nearest Windows Forms control so that it shows and takes input under Mono.
// TextEdit applies the simple mask of its Properties. Written from the calls of JalroNix; no skins.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation
    {
        Default,
        TopCenter,
        TopLeft,
        TopRight,
        MiddleCenter,
        MiddleLeft,
        MiddleRight,
        BottomCenter,
        BottomLeft,
        BottomRight
    }

    public enum ScrollOrientation
    {
        HorizontalScroll,
        VerticalScroll
    }

    public class XtraScrollEventArgs : EventArgs
    {
        public XtraScrollEventArgs(ScrollOrientation scrollOrientation, int oldValue, int newValue)
        {
            ScrollOrientation = scrollOrientation;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public ScrollOrientation ScrollOrientation { get; private set; }

        public int OldValue { get; private set; }

        public int NewValue { get; private set; }
    }

    public delegate void XtraScrollEventHandler(object sender, XtraScrollEventArgs e);

    #region Forms and containers

    public class XtraForm : Form
    {
        /// <summary>
        /// Windows Forms ends the modal loop of a dialog that is hidden; Mono leaves the other windows disabled,
        /// so hiding a modal form ends its dialog here.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            if (!value && Modal && DialogResult == DialogResult.None)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            base.SetVisibleCore(value);
        }
    }

    public class XtraUserControl : UserControl
    {
    }

    /// <summary>A scrollable area; its Scroll event tells the new position.</summary>
    public class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
        }

        public new event XtraScrollEventHandler Scroll;

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            if (Scroll != null)
            {
                Scroll(this, new XtraScrollEventArgs(se.ScrollOrientation == System.Windows.Forms.ScrollOrientation.HorizontalScroll ?
                    ScrollOrientation.HorizontalScroll : ScrollOrientation.VerticalScroll, se.OldValue, se.NewValue));
            }
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class PopupContainerControl : PanelControl
    {
    }

    /// <summary>A panel with a caption bar, drawn only when ShowCaption.</summary>
    public class GroupControl : PanelControl
    {
        private bool m_ShowCaption = true;

        public virtual bool ShowCaption
        {
            get { return m_ShowCaption; }
            set
            {
                if (m_ShowCaption == value)
                {
                    return;
                }
                m_ShowCaption = value;
                if (IsHandleCreated)
                {
                    PerformLayout();
                    Invalidate();
                }
            }
        }

        private int CaptionHeight
        {
            get { return m_ShowCaption ? Font.Height + 6 : 0; }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle rect = base.DisplayRectangle;
                rect.Y += CaptionHeight;
                rect.Height = Math.Max(0, rect.Height - CaptionHeight);
                return rect;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            PerformLayout();
            Invalidate();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // Windows Forms reads DefaultPadding each time a layout reads the padding; Mono doesn't, so it is read here.
            System.Windows.Forms.Padding defaultPadding = DefaultPadding;
            base.OnLayout(levent);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!m_ShowCaption)
            {
                return;
            }
            Rectangle caption = new Rectangle(0, 0, ClientSize.Width, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, caption);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(4, 0, caption.Width - 8, caption.Height), ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix);
        }
    }

    public class SplitContainerControl : SplitContainer
    {
    }

    #endregion

    #region Buttons and labels

    public class SimpleButton : Button
    {
        private ImageLocation m_ImageLocation = ImageLocation.Default;

        public SimpleButton()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate
            {
                TextAlign = Appearance.TextOptions.ToContentAlignment();
                if (!Appearance.BackColor.IsEmpty)
                {
                    BackColor = Appearance.BackColor;
                }
            };
        }

        public AppearanceObject Appearance { get; private set; }

        /// <summary>
        /// BorderStyle and ButtonStyle are only stored in this stub and nothing draws with them,
        /// whereas in DevExpress they change the look of the button's border.
        /// </summary>
        public BorderStyles BorderStyle { get; set; }

        public BorderStyles ButtonStyle { get; set; }

        /// <summary>
        /// Only MiddleCenter changes where the image is drawn; every other value is only stored,
        /// unlike DevExpress, which places the image at the location the value names.
        /// </summary>
        public ImageLocation ImageLocation
        {
            get { return m_ImageLocation; }
            set
            {
                m_ImageLocation = value;
                if (value == ImageLocation.MiddleCenter)
                {
                    ImageAlign = ContentAlignment.MiddleCenter;
                }
            }
        }
    }

    /// <summary>A button with a drop-down: a click shows the items of its DXPopupMenu.</summary>
    public class DropDownButton : SimpleButton
    {
        public object DropDownControl { get; set; }

        /// <summary>Shows the drop-down menu under the button.</summary>
        public ContextMenuStrip ShowDropDown()
        {
            DXPopupMenu menu = DropDownControl as DXPopupMenu;
            if (menu == null || menu.Items.Count == 0)
            {
                return null;
            }
            return menu.ShowPopup(this, new Point(0, Height));
        }

        /// <summary>
        /// Any click on the button opens the menu here, since the stub has no separate arrow part;
        /// in DevExpress a click on the main part raises Click, and only the arrow opens the
        /// drop-down unless ActAsDropDown is set.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ShowDropDown();
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            int x = Width - 12;
            int y = Height / 2 - 2;
            pevent.Graphics.FillPolygon(SystemBrushes.ControlText, new Point[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
        }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { TextAlign = Appearance.TextOptions.ToContentAlignment(); };
        }

        public AppearanceObject Appearance { get; private set; }
    }

    public class HyperLinkEdit : LinkLabel
    {
    }

    public class MarqueeProgressBarControl : ProgressBar
    {
        public MarqueeProgressBarControl()
        {
            Style = ProgressBarStyle.Marquee;
        }
    }

    #endregion

    #region Editors

    /// <summary>
    /// A text box. Its Properties give the max length, read-only state, password char, alignment and the
    /// simple mask ('#' digit or space, '0' digit, '9' optional digit, 'L' letter, '\' literal...) whose places
    /// typed characters fill; empty places show the mask's PlaceHolder.
    /// </summary>
    public class TextEdit : TextBox
    {
        private readonly RepositoryItemTextEdit m_Properties;
        private MaskedTextProvider m_MaskProvider;
        private string m_MaskTemplate;

        public TextEdit()
        {
            m_Properties = CreateRepositoryItem();
            m_Properties.PropertiesChanged += Properties_PropertiesChanged;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemTextEdit Properties
        {
            get { return m_Properties; }
        }

        public virtual string EditorTypeName
        {
            get { return "TextEdit"; }
        }

        public object EditValue
        {
            // EditValue is read back as the Text string, so a number set here comes back as a
            // string and null or DBNull comes back as an empty string, unlike DevExpress, where
            // EditValue keeps the object that was set.
            get { return Text; }
            set { Text = value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value); }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = m_MaskProvider == null ? value : ApplyMask(value); }
        }

        protected virtual RepositoryItemTextEdit CreateRepositoryItem()
        {
            return new RepositoryItemTextEdit();
        }

        private void Properties_PropertiesChanged(object sender, EventArgs e)
        {
            // A MaxLength of 0 becomes 32767, the TextBox default, so the text is capped there,
            // while DevExpress treats 0 as no limit.
            MaxLength = m_Properties.MaxLength > 0 ? m_Properties.MaxLength : 32767;
            ReadOnly = m_Properties.ReadOnly;
            PasswordChar = m_Properties.PasswordChar;
            switch (m_Properties.Appearance.TextOptions.HAlignment)
            {
                case HorzAlignment.Far:
                    TextAlign = HorizontalAlignment.Right;
                    break;
                case HorzAlignment.Center:
                    TextAlign = HorizontalAlignment.Center;
                    break;
                default:
                    TextAlign = HorizontalAlignment.Left;
                    break;
            }
            MaskProperties mask = m_Properties.Mask;
            string template = m_MaskTemplate;
            // Only MaskType.Simple is applied here; any other mask type drops the mask, whereas
            // DevExpress also applies numeric, date-time and regular-expression masks.
            if (mask.MaskType == MaskType.Simple && !string.IsNullOrEmpty(mask.EditMask))
            {
                if (m_MaskProvider == null || m_MaskProvider.Mask != mask.EditMask || m_MaskProvider.PromptChar != mask.PlaceHolder)
                {
                    string oldText = base.Text;
                    if (m_MaskProvider != null)
                    {
                        // Only the typed characters carry over, not the old mask's separators and place holders
                        StringBuilder typed = new StringBuilder();
                        for (int i = 0; i < oldText.Length && i < m_MaskTemplate.Length; i++)
                        {
                            if (m_MaskProvider.IsEditPosition(i) && oldText[i] != m_MaskProvider.PromptChar)
                            {
                                typed.Append(oldText[i]);
                            }
                        }
                        oldText = typed.ToString();
                    }
                    m_MaskProvider = new MaskedTextProvider(mask.EditMask, CultureInfo.InvariantCulture);
                    m_MaskProvider.PromptChar = mask.PlaceHolder;
                    m_MaskTemplate = m_MaskProvider.ToString(true, true);
                    base.Text = ApplyMask(oldText);
                }
            }
            else
            {
                m_MaskProvider = null;
                m_MaskTemplate = null;
            }
        }

        /// <summary>Puts the characters of a text into the places of the mask; literals typed are skipped.</summary>
        private string ApplyMask(string value)
        {
            char[] chars = m_MaskTemplate.ToCharArray();
            int pos = 0;
            foreach (char c in value ?? string.Empty)
            {
                while (pos < chars.Length && !m_MaskProvider.IsEditPosition(pos) &&
                    char.ToUpperInvariant(m_MaskTemplate[pos]) != char.ToUpperInvariant(c))
                {
                    pos++;
                }
                if (pos >= chars.Length)
                {
                    break;
                }
                if (m_MaskProvider.IsEditPosition(pos) && c != ' ' && c != m_MaskProvider.PromptChar && AcceptsChar(c, pos))
                {
                    chars[pos] = c;
                }
                pos++;
            }
            return new string(chars);
        }

        private bool AcceptsChar(char c, int pos)
        {
            MaskedTextResultHint hint;
            return m_MaskProvider.VerifyChar(c, pos, out hint);
        }

        private char[] MaskedChars()
        {
            string text = base.Text;
            return (text.Length == m_MaskTemplate.Length ? text : ApplyMask(text)).ToCharArray();
        }

        private void ClearPlaces(char[] chars, int start, int length)
        {
            for (int i = start; i < start + length && i < chars.Length; i++)
            {
                if (m_MaskProvider.IsEditPosition(i))
                {
                    chars[i] = m_MaskProvider.PromptChar;
                }
            }
        }

        private void SetMaskedChars(char[] chars, int caret)
        {
            base.Text = new string(chars);
            SelectionStart = Math.Max(0, Math.Min(caret, chars.Length));
            SelectionLength = 0;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || m_MaskProvider == null || ReadOnly)
            {
                return;
            }
            e.Handled = true;
            char[] chars = MaskedChars();
            int pos = SelectionStart;
            if (SelectionLength > 0)
            {
                ClearPlaces(chars, pos, SelectionLength);
            }
            if (e.KeyChar == (char)Keys.Back)
            {
                if (SelectionLength == 0)
                {
                    do
                    {
                        pos--;
                    }
                    while (pos >= 0 && !m_MaskProvider.IsEditPosition(pos));
                    if (pos >= 0)
                    {
                        ClearPlaces(chars, pos, 1);
                    }
                }
                SetMaskedChars(chars, Math.Max(pos, 0));
                return;
            }
            if (char.IsControl(e.KeyChar))
            {
                return;
            }
            while (pos < chars.Length && !m_MaskProvider.IsEditPosition(pos))
            {
                if (char.ToUpperInvariant(chars[pos]) == char.ToUpperInvariant(e.KeyChar))
                {
                    SetMaskedChars(chars, pos + 1);
                    return;
                }
                pos++;
            }
            if (pos >= chars.Length || !AcceptsChar(e.KeyChar, pos))
            {
                return;
            }
            chars[pos] = e.KeyChar;
            pos++;
            while (pos < chars.Length && !m_MaskProvider.IsEditPosition(pos))
            {
                pos++;
            }
            SetMaskedChars(chars, pos);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && m_MaskProvider != null && e.KeyCode == Keys.Delete && !ReadOnly)
            {
                char[] chars = MaskedChars();
                int pos = SelectionStart;
                ClearPlaces(chars, pos, Math.Max(SelectionLength, 1));
                SetMaskedChars(chars, pos);
                e.Handled = true;
            }
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            AcceptsReturn = true;
            ScrollBars = ScrollBars.Vertical;
        }

        public override string EditorTypeName
        {
            get { return "MemoEdit"; }
        }
    }

    /// <summary>
    /// This stub is a plain TextEdit with no calculator popup, unlike the DevExpress CalcEdit.
    /// </summary>
    public class CalcEdit : TextEdit
    {
        public override string EditorTypeName
        {
            get { return "CalcEdit"; }
        }
    }

    /// <summary>
    /// A text box of a button editor with the Buttons of its Properties at its right; pressing one raises the Properties'
    /// ButtonClick. DisableTextEditor and HideTextEditor make its text read-only.
    /// </summary>
    public class ButtonEdit : TextEdit
    {
        public ButtonEdit()
        {
            Properties.PropertiesChanged += delegate { ReadOnly = ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard; };
        }

        /// <summary>Adds a button for each of the Properties' Buttons showing its image, a drop-down arrow, or its caption ("..." when it has none).</summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The buttons are built once, when the control is created, so Buttons added or changed
            // later do not show, unlike DevExpress. Only the Combo kind gets a glyph here; other
            // predefined kinds, such as Plus or Delete, show their caption or "..." rather than
            // their own glyph.
            foreach (EditorButton editorButton in Properties.Buttons)
            {
                EditorButton pressed = editorButton;
                Button button = new Button();
                button.Image = editorButton.Image;
                string caption = editorButton.Kind == ButtonPredefines.Combo || editorButton.Image != null ? null
                    : string.IsNullOrEmpty(editorButton.Caption) ? "..." : editorButton.Caption;
                button.Width = editorButton.Image != null ? Height : caption == null ? 18 : TextRenderer.MeasureText(caption, Font).Width + 8;
                button.Paint += delegate(object sender, PaintEventArgs e)
                {
                    if (caption != null)
                    {
                        TextRenderer.DrawText(e.Graphics, caption, Font, button.ClientRectangle, SystemColors.ControlText,
                            TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
                    }
                    else if (button.Image == null)
                    {
                        int x = button.Width / 2 - 3;
                        int y = button.Height / 2 - 1;
                        e.Graphics.FillPolygon(SystemBrushes.ControlText, new Point[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
                    }
                };
                button.Dock = DockStyle.Right;
                button.TabStop = false;
                button.Cursor = Cursors.Default;
                button.Click += delegate { PerformClick(pressed); };
                Controls.Add(button);
            }
        }

        /// <summary>Presses a button of the editor.</summary>
        public void PerformClick(EditorButton button)
        {
            OnClickButton(button);
        }

        protected virtual void OnClickButton(EditorButton button)
        {
            Properties.RaiseButtonClick(this, new ButtonPressedEventArgs(button));
        }

        public new RepositoryItemButtonEdit Properties
        {
            get { return (RepositoryItemButtonEdit)base.Properties; }
        }

        public override string EditorTypeName
        {
            get { return "ButtonEdit"; }
        }

        protected override RepositoryItemTextEdit CreateRepositoryItem()
        {
            return new RepositoryItemButtonEdit();
        }
    }

    /// <summary>
    /// A button editor whose drop-down button, F4 or Alt+Down shows its popup content under it; the CloseUpKey of its
    /// Properties closes the popup. Disposing the editor disposes the popup.
    /// </summary>
    public abstract class PopupBaseEdit : ButtonEdit
    {
        private ToolStripDropDown m_Popup;

        public new RepositoryItemPopupBase Properties
        {
            get { return (RepositoryItemPopupBase)base.Properties; }
        }

        /// <summary>The control the popup shows, or null when there is none.</summary>
        protected abstract Control GetPopupContent();

        /// <summary>Shows the popup content under the editor.</summary>
        public void ShowPopup()
        {
            Control content = GetPopupContent();
            if (content == null)
            {
                return;
            }
            if (m_Popup == null)
            {
                m_Popup = new PopupWindow(this);
            }
            ToolStripControlHost host = new ToolStripControlHost(content);
            host.AutoSize = false;
            host.Margin = System.Windows.Forms.Padding.Empty;
            host.Padding = System.Windows.Forms.Padding.Empty;
            host.Size = content.Size;
            m_Popup.Items.Add(host);
            m_Popup.Show(this, new Point(0, Height));
        }

        protected override void OnClickButton(EditorButton button)
        {
            ShowPopup();
        }

        /// <summary>Takes a key pressed while the popup is shown: the CloseUpKey of the Properties closes it.</summary>
        protected virtual bool ProcessPopupKey(Keys keyData)
        {
            if (Properties.CloseUpKey != null && keyData == Properties.CloseUpKey.Key)
            {
                ClosePopup();
                return true;
            }
            return false;
        }

        public void ClosePopup()
        {
            if (m_Popup != null)
            {
                m_Popup.Close();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down))
            {
                ShowPopup();
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_Popup != null)
            {
                m_Popup.Items.Clear();
                m_Popup.Dispose();
                m_Popup = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>The popup window: it takes the keys while it is shown and closes on the editor's CloseUpKey.</summary>
        private class PopupWindow : ToolStripDropDown
        {
            private readonly PopupBaseEdit m_Owner;

            public PopupWindow(PopupBaseEdit owner)
            {
                m_Owner = owner;
                Padding = System.Windows.Forms.Padding.Empty;
                Closed += delegate { Items.Clear(); };
            }

            protected override bool ProcessDialogKey(Keys keyData)
            {
                return m_Owner.ProcessPopupKey(keyData) || base.ProcessDialogKey(keyData);
            }
        }
    }

    /// <summary>A popup editor that shows the PopupControl of its Properties.</summary>
    public class PopupContainerEdit : PopupBaseEdit
    {
        public new RepositoryItemPopupContainerEdit Properties
        {
            get { return (RepositoryItemPopupContainerEdit)base.Properties; }
        }

        public override string EditorTypeName
        {
            get { return "PopupContainerEdit"; }
        }

        protected override RepositoryItemTextEdit CreateRepositoryItem()
        {
            return new RepositoryItemPopupContainerEdit();
        }

        protected override Control GetPopupContent()
        {
            return Properties.PopupControl;
        }
    }

    /// <summary>
    /// Nothing is added to NumericUpDown, so this SpinEdit has no Properties or EditValue, as the
    /// DevExpress one does.
    /// </summary>
    public class SpinEdit : NumericUpDown
    {
    }

    public class CheckEdit : CheckBox
    {
        private readonly RepositoryItemCheckEdit m_Properties = new RepositoryItemCheckEdit();

        public CheckEdit()
        {
            m_Properties.PropertiesChanged += delegate { Text = m_Properties.Caption; };
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemCheckEdit Properties
        {
            get { return m_Properties; }
        }

        public virtual string EditorTypeName
        {
            get { return "CheckEdit"; }
        }

        public object EditValue
        {
            get { return Checked ? m_Properties.ValueChecked : m_Properties.ValueUnchecked; }
            set { Checked = m_Properties.IsChecked(value); }
        }
    }

    /// <summary>A combo box showing the items of its Properties.</summary>
    public class ComboBoxEdit : ComboBox
    {
        private readonly RepositoryItemComboBox m_Properties = new RepositoryItemComboBox();

        public ComboBoxEdit()
        {
            m_Properties.PropertiesChanged += Properties_PropertiesChanged;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemComboBox Properties
        {
            get { return m_Properties; }
        }

        public virtual string EditorTypeName
        {
            get { return "ComboBoxEdit"; }
        }

        public object EditValue
        {
            get { return SelectedItem ?? Text; }
            set
            {
                if (value != null && Items.Contains(value))
                {
                    SelectedItem = value;
                }
                else
                {
                    SelectedIndex = -1;
                    Text = value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value);
                }
            }
        }

        private void Properties_PropertiesChanged(object sender, EventArgs e)
        {
            DropDownStyle = m_Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            object selected = SelectedItem;
            BeginUpdate();
            Items.Clear();
            foreach (object item in m_Properties.Items)
            {
                Items.Add(item);
            }
            EndUpdate();
            if (selected != null && Items.Contains(selected))
            {
                SelectedItem = selected;
            }
        }
    }

    #endregion

    /// <summary>Shows a Windows Forms message box and returns the button pressed.</summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>
    /// Nothing is added to ErrorProvider, so this DXErrorProvider lacks the DevExpress SetError
    /// overloads that take an ErrorType.
    /// </summary>
    public class DXErrorProvider : ErrorProvider
    {
    }
}
