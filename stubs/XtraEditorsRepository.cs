// Stand-in for DevExpress WinForms v20.1 (DevExpress.XtraEditors.Repository, .Controls, .Mask, .Registrator,
// .ViewInfo, .Drawing): the repository items that hold the settings of the editors and of the grid columns,
// and the registry of editors a grid creates its in-place editors from. Written from the calls of JalroNix.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType
    {
        None,
        Simple,
        Numeric,
        DateTime,
        RegEx
    }

    /// <summary>The input mask of a text editor; the simple mask is applied by TextEdit.</summary>
    public class MaskProperties
    {
        private string m_EditMask = string.Empty;
        private MaskType m_MaskType = MaskType.None;
        private char m_PlaceHolder = '_';

        public event EventHandler Changed;

        public string EditMask
        {
            get { return m_EditMask; }
            set
            {
                m_EditMask = value ?? string.Empty;
                OnChanged();
            }
        }

        public MaskType MaskType
        {
            get { return m_MaskType; }
            set
            {
                m_MaskType = value;
                OnChanged();
            }
        }

        public char PlaceHolder
        {
            get { return m_PlaceHolder; }
            set
            {
                m_PlaceHolder = value;
                OnChanged();
            }
        }

        public void Assign(MaskProperties source)
        {
            m_EditMask = source.m_EditMask;
            m_MaskType = source.m_MaskType;
            m_PlaceHolder = source.m_PlaceHolder;
            OnChanged();
        }

        private void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Ellipsis,
        Combo,
        Glyph,
        Plus,
        Minus,
        Close
    }

    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor
    }

    public enum BorderStyles
    {
        Default,
        NoBorder,
        Flat,
        HotFlat,
        UltraFlat,
        Simple,
        Office2003,
        Style3D
    }

    public enum PictureSizeMode
    {
        Clip,
        Stretch,
        Zoom,
        Squeeze
    }

    /// <summary>A button of a button editor.</summary>
    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
            Caption = string.Empty;
        }

        public ButtonPredefines Kind { get; set; }

        public string Caption { get; set; }

        public Image Image { get; set; }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons)
            {
                Add(button);
            }
        }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>The items of a combo box.</summary>
    public class ComboBoxItemCollection : Collection<object>
    {
        public event EventHandler CollectionChanged;

        public void AddRange(object[] items)
        {
            foreach (object item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, object item)
        {
            base.InsertItem(index, item);
            OnCollectionChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnCollectionChanged();
        }

        protected override void SetItem(int index, object item)
        {
            base.SetItem(index, item);
            OnCollectionChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnCollectionChanged();
        }

        private void OnCollectionChanged()
        {
            if (CollectionChanged != null)
            {
                CollectionChanged(this, EventArgs.Empty);
            }
        }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseEditViewInfo
    {
    }

    public class CalcEditViewInfo : BaseEditViewInfo
    {
    }

    public class GridLookUpEditBaseViewInfo : BaseEditViewInfo
    {
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    public class BaseEditPainter
    {
    }

    public class ButtonEditPainter : BaseEditPainter
    {
    }
}

namespace DevExpress.XtraEditors.Registrator
{
    /// <summary>Names the static method that registers a repository item.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string registerMethodName)
        {
            RegisterMethodName = registerMethodName;
        }

        public string RegisterMethodName { get; private set; }
    }

    /// <summary>An editor as registered: its name, its control type and its repository item type.</summary>
    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType,
            DevExpress.XtraEditors.Drawing.BaseEditPainter painter, bool designTimeVisible, Image image)
        {
            // Only the name, editor type and properties type are kept here; the view info type,
            // painter, design-time visibility and image passed in are dropped, unlike DevExpress,
            // whose EditorClassInfo exposes them.
            Name = name;
            EditorType = editorType;
            PropertiesType = propertiesType;
        }

        public string Name { get; private set; }

        public Type EditorType { get; private set; }

        public Type PropertiesType { get; private set; }
    }

    public class EditorClassInfoCollection : KeyedCollection<string, EditorClassInfo>
    {
        protected override string GetKeyForItem(EditorClassInfo item)
        {
            return item.Name;
        }

        /// <summary>Registers an editor; a later registration of a name replaces the earlier one.</summary>
        public new void Add(EditorClassInfo item)
        {
            if (Contains(item.Name))
            {
                Remove(item.Name);
            }
            base.Add(item);
        }
    }

    /// <summary>The editors a grid can create for its cells, by the editor type name of a repository item.</summary>
    public class EditorRegistrationInfo
    {
        private static readonly EditorRegistrationInfo m_Default = new EditorRegistrationInfo();

        private EditorRegistrationInfo()
        {
            Editors = new EditorClassInfoCollection();
            // This list registers fewer editors than DevExpress does: PictureEdit is absent, so
            // the "PictureEdit" name that RepositoryItemPictureEdit reports finds no entry.
            // DateEdit and TimeEdit map to TextEdit and MemoExEdit maps to MemoEdit, whereas
            // DevExpress registers each name with its own editor class.
            Register("TextEdit", typeof(TextEdit), typeof(DevExpress.XtraEditors.Repository.RepositoryItemTextEdit));
            Register("MemoEdit", typeof(MemoEdit), typeof(DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit));
            Register("MemoExEdit", typeof(MemoEdit), typeof(DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit));
            Register("ButtonEdit", typeof(ButtonEdit), typeof(DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit));
            Register("CalcEdit", typeof(CalcEdit), typeof(DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit));
            Register("DateEdit", typeof(TextEdit), typeof(DevExpress.XtraEditors.Repository.RepositoryItemDateEdit));
            Register("TimeEdit", typeof(TextEdit), typeof(DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit));
            Register("PopupContainerEdit", typeof(PopupContainerEdit), typeof(DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit));
            Register("ComboBoxEdit", typeof(ComboBoxEdit), typeof(DevExpress.XtraEditors.Repository.RepositoryItemComboBox));
            Register("CheckEdit", typeof(CheckEdit), typeof(DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit));
            Register("GridLookUpEdit", typeof(GridLookUpEdit), typeof(DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit));
        }

        public static EditorRegistrationInfo Default
        {
            get { return m_Default; }
        }

        public EditorClassInfoCollection Editors { get; private set; }

        private void Register(string name, Type editorType, Type propertiesType)
        {
            Editors.Add(new EditorClassInfo(name, editorType, propertiesType, null, null, true, null));
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public enum ExportMode
    {
        Default,
        Value,
        DisplayText
    }

    /// <summary>The settings of an editor, shared by a standalone editor and by the cells of a grid column.</summary>
    [DesignerCategory("Code")]
    public class RepositoryItem : Component, ISupportInitialize
    {
        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
            NullText = string.Empty;
            Appearance.Changed += delegate { OnPropertiesChanged(); };
        }

        /// <summary>Raised when a setting an owner editor shows changes.</summary>
        public event EventHandler PropertiesChanged;

        public object Tag { get; set; }

        public AppearanceObject Appearance { get; private set; }

        public FormatInfo DisplayFormat { get; private set; }

        public FormatInfo EditFormat { get; private set; }

        public string NullText { get; set; }

        public ExportMode ExportMode { get; set; }

        private bool m_ReadOnly;

        public bool ReadOnly
        {
            get { return m_ReadOnly; }
            set
            {
                m_ReadOnly = value;
                OnPropertiesChanged();
            }
        }

        /// <summary>The name of the editor registered for this item.</summary>
        public virtual string EditorTypeName
        {
            get { return "TextEdit"; }
        }

        /// <summary>The text a value shows with this item's display format.</summary>
        public virtual string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return NullText;
            }
            return DisplayFormat.GetDisplayText(value);
        }

        /// <summary>Copies the settings of another item, as an in-place editor takes its column's.</summary>
        public virtual void Assign(RepositoryItem item)
        {
            // Fewer settings are copied here than in DevExpress, whose Assign copies them all:
            // EditFormat, ExportMode and the Appearance.Changed link stay as they were on this
            // item.
            Tag = item.Tag;
            Appearance.Assign(item.Appearance);
            DisplayFormat.FormatType = item.DisplayFormat.FormatType;
            DisplayFormat.FormatString = item.DisplayFormat.FormatString;
            DisplayFormat.Format = item.DisplayFormat.Format;
            NullText = item.NullText;
            ReadOnly = item.ReadOnly;
        }

        /// <summary>
        /// Both methods do nothing in this stub, so every setter keeps raising PropertiesChanged
        /// during initialization. In DevExpress, BeginInit and EndInit bracket an initialization
        /// during which those notifications are held back.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected void OnPropertiesChanged()
        {
            if (PropertiesChanged != null)
            {
                PropertiesChanged(this, EventArgs.Empty);
            }
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int m_MaxLength;
        private char m_PasswordChar;

        public RepositoryItemTextEdit()
        {
            Mask = new MaskProperties();
            Mask.Changed += delegate { OnPropertiesChanged(); };
        }

        public MaskProperties Mask { get; private set; }

        public int MaxLength
        {
            get { return m_MaxLength; }
            set
            {
                m_MaxLength = value;
                OnPropertiesChanged();
            }
        }

        public char PasswordChar
        {
            get { return m_PasswordChar; }
            set
            {
                m_PasswordChar = value;
                OnPropertiesChanged();
            }
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemTextEdit textItem = item as RepositoryItemTextEdit;
            if (textItem != null)
            {
                Mask.Assign(textItem.Mask);
                MaxLength = textItem.MaxLength;
                PasswordChar = textItem.PasswordChar;
            }
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        /// <summary>
        /// Assign in this class does not copy WordWrap or LinesCount, unlike DevExpress.
        /// </summary>
        public bool WordWrap { get; set; }

        public int LinesCount { get; set; }

        public override string EditorTypeName
        {
            get { return "MemoEdit"; }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.Add(new EditorButton(DefaultButtonKind));
        }

        public EditorButtonCollection Buttons { get; private set; }

        /// <summary>Raised when a button of an editor with these settings is pressed.</summary>
        public event ButtonPressedEventHandler ButtonClick;

        private TextEditStyles m_TextEditStyle;

        /// <summary>Whether the text can be typed: DisableTextEditor and HideTextEditor keep it from being typed over.</summary>
        public TextEditStyles TextEditStyle
        {
            get { return m_TextEditStyle; }
            set
            {
                m_TextEditStyle = value;
                OnPropertiesChanged();
            }
        }

        protected virtual ButtonPredefines DefaultButtonKind
        {
            get { return ButtonPredefines.Ellipsis; }
        }

        public override string EditorTypeName
        {
            get { return "ButtonEdit"; }
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemButtonEdit buttonItem = item as RepositoryItemButtonEdit;
            if (buttonItem != null)
            {
                Buttons.Clear();
                Buttons.AddRange(buttonItem.Buttons.ToArray());
                ButtonClick = buttonItem.ButtonClick;
                TextEditStyle = buttonItem.TextEditStyle;
            }
        }

        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (ButtonClick != null)
            {
                ButtonClick(sender, e);
            }
        }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        /// <summary>
        /// Assign below copies only CloseUpKey of these settings; ShowPopupCloseButton and
        /// PopupSizeable are left unchanged, unlike DevExpress, which copies them.
        /// </summary>
        public KeyShortcut CloseUpKey { get; set; }

        public bool ShowPopupCloseButton { get; set; }

        public bool PopupSizeable { get; set; }

        protected override ButtonPredefines DefaultButtonKind
        {
            get { return ButtonPredefines.Combo; }
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemPopupBase popupItem = item as RepositoryItemPopupBase;
            if (popupItem != null)
            {
                CloseUpKey = popupItem.CloseUpKey;
            }
        }
    }

    public class RepositoryItemMemoExEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName
        {
            get { return "MemoExEdit"; }
        }
    }

    public class RepositoryItemCalcEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName
        {
            get { return "CalcEdit"; }
        }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox()
        {
            Items = new ComboBoxItemCollection();
            Items.CollectionChanged += delegate { OnPropertiesChanged(); };
        }

        public ComboBoxItemCollection Items { get; private set; }

        public override string EditorTypeName
        {
            get { return "ComboBoxEdit"; }
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemComboBox comboItem = item as RepositoryItemComboBox;
            if (comboItem != null)
            {
                Items.Clear();
                foreach (object value in comboItem.Items)
                {
                    Items.Add(value);
                }
            }
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public object NullDate { get; set; }

        public override string EditorTypeName
        {
            get { return "DateEdit"; }
        }

        /// <summary>The null date shows as empty.</summary>
        public override string GetDisplayText(object value)
        {
            if (NullDate != null && Equals(value, NullDate))
            {
                return NullText;
            }
            return base.GetDisplayText(value);
        }
    }

    /// <summary>
    /// This stub derives the time editor's settings directly from RepositoryItemButtonEdit, so the
    /// default button is an ellipsis. In DevExpress, RepositoryItemTimeEdit derives from a
    /// spin-edit base class.
    /// </summary>
    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName
        {
            get { return "TimeEdit"; }
        }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public PopupContainerControl PopupControl { get; set; }

        public override string EditorTypeName
        {
            get { return "PopupContainerEdit"; }
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemPopupContainerEdit containerItem = item as RepositoryItemPopupContainerEdit;
            if (containerItem != null)
            {
                PopupControl = containerItem.PopupControl;
            }
        }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureSizeMode SizeMode { get; set; }

        public override string EditorTypeName
        {
            get { return "PictureEdit"; }
        }

        /// <summary>An image has no text.</summary>
        public override string GetDisplayText(object value)
        {
            return value is Image || value is byte[] ? string.Empty : base.GetDisplayText(value);
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string m_Caption = string.Empty;

        public RepositoryItemCheckEdit()
        {
            ValueChecked = true;
            ValueUnchecked = false;
        }

        public string Caption
        {
            get { return m_Caption; }
            set
            {
                m_Caption = value;
                OnPropertiesChanged();
            }
        }

        public object ValueChecked { get; set; }

        public object ValueUnchecked { get; set; }

        public override string EditorTypeName
        {
            get { return "CheckEdit"; }
        }

        /// <summary>Whether a value is the checked value.</summary>
        public bool IsChecked(object value)
        {
            return value != null && value != DBNull.Value &&
                (Equals(value, ValueChecked) || Convert.ToString(value) == Convert.ToString(ValueChecked));
        }

        public override string GetDisplayText(object value)
        {
            return IsChecked(value) ? "Checked" : "Unchecked";
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemCheckEdit checkItem = item as RepositoryItemCheckEdit;
            if (checkItem != null)
            {
                ValueChecked = checkItem.ValueChecked;
                ValueUnchecked = checkItem.ValueUnchecked;
            }
        }
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemPopupBase
    {
        private object m_DataSource;

        public RepositoryItemGridLookUpEdit()
        {
            View = new DevExpress.XtraGrid.Views.Grid.GridView();
            DisplayMember = string.Empty;
        }

        public DevExpress.XtraGrid.Views.Grid.GridView View { get; private set; }

        /// <summary>The rows the drop-down shows; the view reads them at once.</summary>
        public object DataSource
        {
            get { return m_DataSource; }
            set
            {
                m_DataSource = value;
                View.SetListSource(value, null);
            }
        }

        public string DisplayMember { get; set; }

        public bool ImmediatePopup { get; set; }

        public override string EditorTypeName
        {
            get { return "GridLookUpEdit"; }
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemGridLookUpEdit lookUpItem = item as RepositoryItemGridLookUpEdit;
            if (lookUpItem != null)
            {
                DataSource = lookUpItem.DataSource;
                DisplayMember = lookUpItem.DisplayMember;
            }
        }
    }
}
