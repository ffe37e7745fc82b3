namespace JalroNix
{
    #region References

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using LANRERIASoftUtility;

    #endregion References

    [ToolboxBitmap(typeof(TextEdit))]
    public class LANRERIATextCal : TextEdit, IFCAUserControl
    {
        #region Init

        /// <summary>
        ///     backColor mặc định của LANRERIATextBox.
        /// </summary>
        private Color m_DefaultBackColor = LANRERIAUserControlDefaultConstants.TEXT_TYPE_NO_FOCUS_BACK_COLOR;

        /// <summary>
        ///     khai báo dictionary cho các giá trị mà LANRERIATextBox được phép lưu trữ.
        /// </summary>
        private Dictionary<string, string> m_AllowedValues = new Dictionary<string, string>();

        /// <summary>
        ///     Danh sách từ ký tự đầu tiên đến ký tự cuối cùng.
        /// </summary>
        private List<string> m_ElementList = new List<string>();

        /// <summary>
        ///     ListView dùng để hiển thị value và description.
        /// </summary>
        private ListView m_ListView;

        private LANRERIALabel m_ControlLabel;

        private bool m_LANRERIAVisibility = true;

        /// <summary>
        ///     Số lượng record hiển thị tối đa trong listView.
        /// </summary>
        private int m_MaxVisibleRows = 10;

        /// <summary>
        ///     Số lượng record hiển thị tối thiểu trong listView.
        /// </summary>
        private int m_MinVisibleRows = 5;

        /// <summary>
        ///     Biến dùng để xáy lập trạng thái autoscroll của LANRERIAForm cha trước khi hiển thị ListView. Biến này dùng để setLocation
        ///     của ListView.
        /// </summary>
        private bool m_ListViewParentAutoScrollDefault = true;

        public LANRERIATextCal()
        {
            ConfigureComponent();
        }

        #endregion Init

        #region Properties

        [Browsable(true)]
        [DefaultValue(LANRERIADataType.Text)]
        public LANRERIADataType DataType { get; set; }

        protected override Padding DefaultPadding
        {
            get { return new Padding(0); }
        }

        protected override Padding DefaultMargin
        {
            get { return new Padding(0); }
        }

        public int ListViewWidth
        {
            set { m_ListView.Width = value; }
        }

        [Browsable(false)]
        [DefaultValue(true)]
        public bool LANRERIAVisibility
        {
            get { return m_LANRERIAVisibility; }
            set
            {
                if (m_LANRERIAVisibility != value)
                {
                    Visible = value;
                    m_LANRERIAVisibility = value;
                }

                if (m_ControlLabel != null)
                {
                    m_ControlLabel.LANRERIAVisibility = value;
                }
            }
        }

        [Browsable(false)]
        [DefaultValue(null)]
        public LANRERIALabel ControlLabel
        {
            get { return m_ControlLabel; }
            set
            {
                m_ControlLabel = value;

                // Set lại Visibility nếu set lại control label
                LANRERIAVisibility = LANRERIAVisibility;
            }
        }

        [Browsable(false)]
        [DefaultValue(false)]
        public bool SupressSendTabKey { get; set; }

        [Browsable(false)]
        [DefaultValue("")]
        public string ControlUniqueName { get; set; }

        [DefaultValue(0)]
        public int MaxLength
        {
            get { return Properties.MaxLength; }
            set { Properties.MaxLength = value; }
        }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return Properties.ReadOnly; }
            set { Properties.ReadOnly = value; }
        }

        #endregion Properties

        private void LANRERIATextCal_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Caret movement keys are swallowed so typing always happens at the end of Text,
                // the only place the element list follows.
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.Left:
                    e.Handled = true;
                    break;
                case Keys.Down:
                case Keys.Return:
                    if (!SupressSendTabKey)
                    {
                        // Down and Return move to the next control unless SupressSendTabKey is
                        // set; Up always moves back.
                        SendKeys.Send(LANRERIAKeyUtility.SendTabKey);
                        e.Handled = true;
                    }
                    break;
                case Keys.Up:
                    SendKeys.Send(LANRERIAKeyUtility.SendShiftTabKey);
                    e.Handled = true;
                    break;
                default:
                    break;
            }
        }

        private void LANRERIATextCal_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Backspace
            if (e.KeyChar == (char)Keys.Back)
            {
                if (m_ElementList.Count > 0)
                {
                    // Backspace removes the whole last element, so a variable name such as "A12"
                    // goes in one keystroke. This relies on Text ending with the recorded
                    // elements; LoadElement rebuilds the list from Text on Enter. With an empty
                    // list the key is left to the editor.
                    Text = Text.Substring(0, Text.Length - m_ElementList[m_ElementList.Count - 1].Length);

                    Select(Text.Length, 1);

                    m_ElementList.RemoveAt((m_ElementList.Count - 1));

                    e.Handled = true;
                }

                return;
            }

            string elementInserted = ElementInserted(e);

            if (string.IsNullOrWhiteSpace(elementInserted))
            {
                e.Handled = true;
                return;
            }

            // The element is recorded before the letter check because digits, operators, dots and
            // brackets are left unhandled, so the editor inserts the typed character itself; only
            // a variable name is written into Text by hand below. The list must hold one entry per
            // element at the end of Text for Backspace to work.
            m_ElementList.Add(elementInserted);

            if (!"abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ".Contains(elementInserted[0]))
            {
                return;
            }

            Text = Text + elementInserted;

            Select(Text.Length, 1);

            e.Handled = true;

            return;
        }

        private void LANRERIATextCal_LostFocus(object sender, EventArgs e)
        {
            BackColor = LANRERIAUserControlDefaultConstants.TEXT_TYPE_NO_FOCUS_BACK_COLOR;

            m_ListView.Visible = false;
        }

        private void LANRERIATextCal_GotFocus(object sender, EventArgs e)
        {
            m_ListView.Visible = true;
        }

        private void LANRERIATextCal_ParentChanged(object sender, EventArgs e)
        {
            // The list view is placed in this control's parent so it can be drawn outside the text
            // box; it is attached only the first time a parent appears.
            if (m_ListView.Parent == null)
            {
                SetListViewParent(Parent);
            }
        }

        /// <summary>
        /// Returns the element the typed character adds, or an empty string with e.Handled set when
        /// it is not allowed at this point.
        /// </summary>
        private string ElementInserted(KeyPressEventArgs e)
        {
            string operatorList = "*+-/";
            string numberList = "0123456789";
            string chacracterList = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
            char charPreviousKey = ' ';

            if (!string.IsNullOrWhiteSpace(Text))
            {
                // Stays a space when Text is empty or whitespace, which none of the checks below
                // treat as a digit, operator or bracket.
                charPreviousKey = Text.ToCharArray()[Text.Length - 1];
            }

            if (e.KeyChar == '.')
            {
                // A dot needs a digit right before it, so "1." is accepted and ".5" or "(." are
                // refused.
                if (string.IsNullOrWhiteSpace(Text) || !numberList.Contains(charPreviousKey))
                {
                    e.Handled = true;
                    return string.Empty;
                }

                if (Text.Contains('.'))
                {
                    string elementBehindLastCharacter = string.Empty;

                    // Walks back over the current run of digits and dots. For "3+1.2" the run is
                    // "2.1" and a second dot is refused; for "1.2+3" the run is "3" and the dot is
                    // accepted.
                    for (int i = Text.Length - 1; i >= 0; i--)
                    {
                        if (!(numberList + ".").Contains(Text[i]))
                        {
                            break;
                        }

                        elementBehindLastCharacter += LANRERIAConvert.ToString(Text[i]);
                    }

                    if (elementBehindLastCharacter.Contains('.'))
                    {
                        e.Handled = true;
                        return string.Empty;
                    }
                }

                return ".";
            }
            else if (e.KeyChar == '(')
            {
                if (string.IsNullOrWhiteSpace(Text))
                {
                    return "(";
                }

                // An opening bracket may start the text or follow an operator or another "(",
                // never a digit, dot, variable or ")".
                if (!operatorList.Contains(charPreviousKey) && charPreviousKey != '(')
                {
                    e.Handled = true;
                    return string.Empty;
                }

                return "(";
            }
            else if (e.KeyChar == ')')
            {
                if (string.IsNullOrWhiteSpace(Text) ||
                    charPreviousKey == '(' ||
                    charPreviousKey == '.' ||
                    operatorList.Contains(charPreviousKey))
                {
                    e.Handled = true;

                    return string.Empty;
                }

                // A closing bracket is accepted only while opening brackets outnumber closing
                // ones; for "(1+2)" both counts are 1 and another ")" is refused.
                int amountOfStartBrackets = 0;
                int amountOfEndBrackets = 0;

                foreach (char c in Text.ToCharArray())
                {
                    if (c == '(')
                    {
                        amountOfStartBrackets++;
                    }
                    else if (c == ')')
                    {
                        amountOfEndBrackets++;
                    }
                }

                if (amountOfEndBrackets >= amountOfStartBrackets)
                {
                    e.Handled = true;
                    return string.Empty;
                }

                return ")";
            }
            else if (operatorList.Contains(e.KeyChar))
            {
                //Nếu text rỗng hoặc có dấu mở ngoặc trước thì không nhập được operator nào
                if ((string.IsNullOrWhiteSpace(Text) || charPreviousKey == '(') && e.KeyChar != '-')
                {
                    e.Handled = true;
                    return string.Empty;
                }

                //Nếu ký tự trước là dấu chấm hoặc operator thì không nhập được operator
                if (charPreviousKey == '.' || operatorList.Contains(charPreviousKey))
                {
                    e.Handled = true;
                    return string.Empty;
                }

                return LANRERIAConvert.ToString(e.KeyChar);
            }
            else if (numberList.Contains(e.KeyChar))
            {
                //Nếu text rỗng thì ký tự bất kỳ đều có thể thêm vào text
                if (string.IsNullOrWhiteSpace(Text))
                {
                    return LANRERIAConvert.ToString(e.KeyChar);
                }

                //Nếu ký tự trước là dấu ) hoặc ký tự của biến số trước đó thì không nhập được ký tự số
                if (charPreviousKey == ')' || (m_ElementList.Count > 0 && chacracterList.Contains(m_ElementList[m_ElementList.Count - 1][0])))
                {
                    e.Handled = true;
                    return string.Empty;
                }

                return LANRERIAConvert.ToString(e.KeyChar);
            }
            else if (chacracterList.Contains(e.KeyChar))
            {
                string newElement = string.Empty;

                //Tìm giá trị cần hiển thị trong dictionary với giá trị Key trùng khớp hoặc gần với ký tự vừa nhập
                foreach (string key in m_AllowedValues.Keys)
                {
                    // Keys are stored upper case, so this picks the first key, in enumeration
                    // order, whose first character matches the typed letter in either case. No
                    // match means the letter is dropped.
                    if (key.StartsWith(
                        LANRERIAConvert.ToString(e.KeyChar),
                        StringComparison.CurrentCultureIgnoreCase))
                    {
                        newElement = key;
                        break;
                    }
                }

                if (string.IsNullOrWhiteSpace(newElement))
                {
                    e.Handled = true;
                    return string.Empty;
                }

                string lastElement = string.Empty;

                if (m_ElementList.Count > 0)
                {
                    lastElement = m_ElementList[m_ElementList.Count - 1];
                }

                //Nếu ký tự trước là ký tự của tên biến số thì xóa ký tự cuối cùng của ký tự số vừa nhập
                //Hạn chế trường hợp nhập liên tục nhiều ký tự của tên biến số
                //VD: A1B liên tục
                if (!string.IsNullOrWhiteSpace(lastElement) && chacracterList.Contains(lastElement[0]))
                {
                    // A variable may not directly follow another variable, so the previous name is
                    // taken out of Text and the list and replaced by the one returned here;
                    // pressing B after A1 leaves B1.
                    Text = Text.Substring(0, Text.Length - lastElement.Length);

                    m_ElementList.RemoveAt(m_ElementList.Count - 1);

                    //Nếu ký tự trước đó là ký tự vừa nhập vào, loại bỏ record đầu tiên trong dictionary có Key trùng khớp với ký tự vừa nhập (Tên biến số)
                    //Nếu ký tự bằng phần tử nằm sau phần tử cuối cùng lần nhập trước thì chọn và nhập 
                    //VD: Lần nhập trước là A, ký tự vừa nhập là B thì vẫn cho nhập B 
                    if (lastElement.StartsWith(
                        LANRERIAConvert.ToString(e.KeyChar),
                        StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Cycles through the keys that share the typed first letter, in dictionary
                        // enumeration order. With keys A1, A2, B1, pressing A gives A1, again A2,
                        // again wraps to A1. If lastElement is not exactly a key, the first match
                        // is returned.
                        bool flipFlop = false;

                        foreach (string key in m_AllowedValues.Keys)
                        {
                            if (key.StartsWith(
                                LANRERIAConvert.ToString(e.KeyChar),
                                StringComparison.CurrentCultureIgnoreCase))
                            {
                                if (flipFlop)
                                {
                                    return key;
                                }
                                else if (key == lastElement)
                                {
                                    flipFlop = true;
                                }
                            }
                        }

                        return newElement;
                    }

                    return newElement;
                }

                return newElement;
            }

            e.Handled = true;

            return string.Empty;
        }

        private void LANRERIATextCal_Enter(object sender, EventArgs e)
        {
            if (ChangeValueEvent != null)
            {
                // Raised with null event data on every entry, before the elements are reloaded.
                ChangeValueEvent(this, null);
            }

            // The current back colour is saved here and put back on Leave; LostFocus sets the
            // no-focus colour instead, so whichever of the two is raised last decides the colour.
            m_DefaultBackColor = BackColor;
            BackColor = LANRERIAUserControlDefaultConstants.TEXT_TYPE_WITH_FOCUS_BACK_COLOR;

            // Positioning comes before LoadElement and is skipped while the list view has no
            // parent or no items.
            SetListViewLocation();
            LoadElement();
            m_ListView.Visible = true;
        }

        private void LANRERIATextCal_Leave(object sender, EventArgs e)
        {
            BackColor = m_DefaultBackColor;
        }

        private void ConfigureComponent()
        {
            DoubleBuffered = true;

            //Khởi tạo giá trị mặc định
            DataType = LANRERIADataType.Text;
            MaxLength = 0;
            ReadOnly = false;

            m_ListView = new ListView();
            m_ListView.Location = new Point(0, 0);
            m_ListView.Name = "m_ListView";
            m_ListView.Size = new Size(121, 97);
            m_ListView.TabIndex = 0;
            m_ListView.GridLines = false;
            m_ListView.MultiSelect = false;
            m_ListView.FullRowSelect = true;
            m_ListView.Visible = false;
            m_ListView.Columns.Clear();
            m_ListView.VisibleChanged += new EventHandler(m_ListView_VisibleChanged);

            //Thêm column header
            ColumnHeader columnHeader = new ColumnHeader("Columns");
            columnHeader.Width = 200;
            m_ListView.Columns.Add(columnHeader);
            m_ListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;

            m_ListView.View = View.Details;

            Text = string.Empty;
            LANRERIAVisibility = true;
            ControlLabel = null;
            SupressSendTabKey = false;
            ControlUniqueName = "";

            //Register Event
            ParentChanged += new EventHandler(LANRERIATextCal_ParentChanged);
            GotFocus += new EventHandler(LANRERIATextCal_GotFocus);
            LostFocus += new EventHandler(LANRERIATextCal_LostFocus);
            KeyPress += new KeyPressEventHandler(LANRERIATextCal_KeyPress);
            KeyDown += new KeyEventHandler(LANRERIATextCal_KeyDown);
            Enter += new EventHandler(LANRERIATextCal_Enter);
            Leave += new EventHandler(LANRERIATextCal_Leave);

            // The list view starts as wide as this control is at construction; ListViewWidth can
            // change it later.
            m_ListView.Width = Width;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing with a new delegate instance works because delegates with the same
                // target and method compare equal.
                m_ListView.VisibleChanged -= new EventHandler(m_ListView_VisibleChanged);
                ParentChanged -= new EventHandler(LANRERIATextCal_ParentChanged);
                GotFocus -= new EventHandler(LANRERIATextCal_GotFocus);
                LostFocus -= new EventHandler(LANRERIATextCal_LostFocus);
                KeyPress -= new KeyPressEventHandler(LANRERIATextCal_KeyPress);
                KeyDown -= new KeyEventHandler(LANRERIATextCal_KeyDown);
                Enter -= new EventHandler(LANRERIATextCal_Enter);
                Leave -= new EventHandler(LANRERIATextCal_Leave);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Sự kiện xảy ra trước khi LANRERIATextCal nhận value mới.
        /// </summary>
        public event ChangeValue ChangeValueEvent;

        /// <summary>
        ///     Delegate dành cho các hàm xử lý sự kiện thay đổi value.
        /// </summary>
        /// <param name="sender">Đối tượng gửi sự kiện (LANRERIATextCal)</param>
        /// <param name="e"></param>
        public delegate void ChangeValue(object sender, EventArgs e);

        private void m_ListView_VisibleChanged(object sender, EventArgs e)
        {
            // IsSubclassOf is false for LANRERIAForm itself, so only derived form types have
            // AutoScroll switched off while the list is shown and restored to the captured value
            // when it is hidden.
            if (m_ListView.Parent != null && m_ListView.Parent.GetType().IsSubclassOf(typeof(LANRERIAForm)))
            {
                if (m_ListView.Visible)
                {
                    m_ListViewParentAutoScrollDefault = (((LANRERIAForm)m_ListView.Parent).AutoScroll);

                    ((LANRERIAForm)m_ListView.Parent).AutoScroll = false;
                }
                else
                {
                    ((LANRERIAForm)m_ListView.Parent).AutoScroll = m_ListViewParentAutoScrollDefault;
                }
            }
        }

        #region LANRERIAControlFunctions

        /// <summary>
        ///     Thêm giá trị vào Dictionary chứa các giá trị mà LANRERIATextBox được phép lưu trữ.
        /// </summary>
        /// <param name="Key">
        ///     Giá trị key sẽ được lưu trữ trong Dictionary chứa giá trị được dùng để ánh xạ dữ liệu LANRERIATextBox.
        ///     (Mặc định key là value và là value thể hiện bên ngoài)
        /// </param>
        /// <param name="Value"> Giá trị thể hiện trên LANRERIATextBox và thể hiện bên ngoài.</param>
        public void Add(string Key, string Value)
        {
            // Keys are compared upper case, so "a1" is ignored when "A1" exists; a blank key is
            // ignored too. The list item keeps the key as passed, and Remove finds it by that
            // name.
            if (string.IsNullOrWhiteSpace(Key) || m_AllowedValues.ContainsKey(Key.ToUpper()))
            {
                return;
            }

            m_AllowedValues.Add(Key.ToUpper(), Value);

            var item = new ListViewItem(new List<String>()
            {
                Key + " - " + Value
            }.ToArray());

            item.Tag = Key;
            item.ImageKey = Key;
            item.Name = Key;

            m_ListView.Items.Add(item);
        }

        /// <summary>
        ///     Xóa giá trị trong Dictionary chứa các giá trị mà LANRERIATextBox được phép lưu trữ.
        /// </summary>
        /// <param name="key">
        ///     Giá trị Key cần xóa trong Dictionary. Mặc định là empty thì xóa toàn bộ Dictionary.
        /// </param>
        public void Remove(string key = "")
        {
            // Only the exact empty string clears everything; any other value removes that single
            // key.
            if (key == "")
            {
                m_AllowedValues.Clear();
                m_ListView.Items.Clear();
            }
            else
            {
                m_AllowedValues.Remove(key.ToUpper());
                m_ListView.Items.RemoveByKey(key);
            }
        }

        /// <summary>
        ///     Phân tích dãy ký tự hiện tại đang hiển thị trong <i>LANRERIATextBox</i> thang công thức để tạo ra danh sách các phần tử
        ///     dữ liệu.
        /// </summary>
        public void LoadElement()
        {
            string characterList = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string numberList = "0123456789";
            string newElement = string.Empty;
            // Splits Text into the elements KeyPress works with: a letter starts a variable name
            // that runs over the following letters and digits, and every other character, digits
            // included, is its own element. "A1+12.5" gives A1, +, 1, 2, ., 5.
            m_ElementList.Clear();

            for (int i = 0; i < Text.Length; i++)
            {
                if (characterList.Contains(Text[i]))
                {
                    newElement = string.Empty;

                    while (i < Text.Length &&
                        (characterList.Contains(Text[i]) || numberList.Contains(Text[i])))
                    {
                        newElement += LANRERIAConvert.ToString(Text[i]);
                        i++;
                    }
                    // Steps back one so the for loop's increment lands on the first character
                    // after the name.
                    i--;

                    m_ElementList.Add(newElement);
                }
                else
                {
                    m_ElementList.Add(LANRERIAConvert.ToString(Text[i]));
                }
            }
        }

        /// <summary>
        ///     Set vị trí hiển thị của ListView.
        /// </summary>
        private void SetListViewLocation()
        {
            //Do position tại LANRERIAForm chưa update nên phải sử dụng lại Parent
            if (m_ListView.Parent == null || m_ListView.Items.Count <= 0)
            {
                return;
            }

            int DetailLeftMissing = 0;

            m_ListView.Height = LANRERIAUserControlUtility.SetListViewHeight(m_ListView, m_MaxVisibleRows, m_MinVisibleRows, out DetailLeftMissing);

            FCAUIUtility.SetPositionForDetailControl(this, m_ListView, m_ListView.Parent, true, DetailLeftMissing, false);
        }

        public void SetListViewParent(Control parentControl)
        {
            if (parentControl != null)
            {
                if (m_ListView.Parent != null)
                {
                    m_ListView.Parent.Controls.Remove(m_ListView);
                }

                m_ListView.Parent = parentControl;
                parentControl.Controls.Add(m_ListView);
            }
        }

        #endregion LANRERIAControlFunctions
    }
}
