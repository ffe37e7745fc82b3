using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LANRERIASoftUtility;
using DevExpress.Utils;
using SmartAssembly.Attributes;

namespace JalroNix
{
    /// <summary>
    /// Control for using text input
    /// </summary>  
    [ToolboxBitmap(typeof(DevExpress.XtraEditors.TextEdit))]
    public class LANRERIATextBox : DevExpress.XtraEditors.TextEdit, IFCAUserControl
    {
        /// <summary>
        /// Defaults and handlers come from ConfigureComponent, so a new box is a String box with -1
        /// digits.
        /// </summary>
        public LANRERIATextBox()
        {
            ConfigureComponent();
        }

        /// <summary>
        /// Define type of text box for following datatype:
        /// String - For Text - This is default.
        /// Numeric - For numerical entry. This is right aligned. 
        /// DocCurrency - For Document Currency entry. This is right aligned.
        /// BaseCurrency - For Base Currency Entry. This is right aligned
        /// DebitCredit - For Debit Credit Entry. Options are Debit or Credit
        /// ReceiptIssue - For Receipt Issue Entry. Options are Receipt or Issue
        /// Email - For Email Id
        /// </summary>
        [DoNotObfuscate]
        [DoNotObfuscateType]
        public enum LANRERIATextType : int
        {
            String = 0,
            Numeric = 1,
            BaseCurrency = 2,
            DocCurrency = 3,
            DebitCredit = 4,
            ReceiptIssue = 5,
            Email = 6
        }

        private LANRERIATextType m_InputType = LANRERIATextType.String;
        /// <summary>
        /// Get/Set to this property to "LANRERIATextType" (Default is String) for setting the type of text
        /// </summary>
        [DefaultValue(LANRERIATextType.String)]
        public LANRERIATextType InputType
        {
            get { return m_InputType; }
            set
            {
                // The field is stored before the switch so that the nested VisibleDecimalDigits
                // setter already sees the new type. This is what ends the calls between the two
                // setters. For Numeric, SetVisibleDecimalDigits sets a value of 0 or more, which
                // the VisibleDecimalDigits setter accepts without changing the type back.
                m_InputType = value;
                switch (m_InputType)
                {
                    case LANRERIATextType.Numeric:
                    case LANRERIATextType.BaseCurrency:
                    case LANRERIATextType.DocCurrency:
                        if (Properties.Appearance.TextOptions.HAlignment != HorzAlignment.Far) { Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far; }
                        SetVisibleDecimalDigits();
                        break;
                    case LANRERIATextType.String:
                    case LANRERIATextType.DebitCredit:
                    case LANRERIATextType.ReceiptIssue:
                    case LANRERIATextType.Email:
                        if (Properties.Appearance.TextOptions.HAlignment != HorzAlignment.Near) { Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near; }
                        VisibleDecimalDigits = -1;
                        break;
                }
            }
        }

        /// <summary>
        /// Apply the number of digits after decimal from the unit or currency definition
        /// </summary>
        private void SetVisibleDecimalDigits()
        {
            // Only numeric and currency types get digits here. For other types nothing changes, so
            // the CurrencyISID and UnitID setters can call this at any time.
            switch (InputType)
            {
                case LANRERIATextType.Numeric:
                    if (LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.UnitFormatDefinition.ContainsKey(UnitID))
                    {
                        VisibleDecimalDigits = LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.UnitFormatDefinition[UnitID].NumberDecimalDigits;
                    }
                    // Without a unit definition, a value already set is kept and only the unset -1
                    // becomes 0, so a numeric box never has -1 digits.
                    if (VisibleDecimalDigits == -1) { VisibleDecimalDigits = 0; }
                    break;
                case LANRERIATextType.BaseCurrency:
                case LANRERIATextType.DocCurrency:
                    if (LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.CurrencyFormatsDefinition.ContainsKey(CurrencyISID))
                    {
                        VisibleDecimalDigits = LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.CurrencyFormatsDefinition[CurrencyISID].CurrencyFormatInfo.CurrencyDecimalDigits;
                    }
                    // Same rule for currencies: a set value is kept, and -1 becomes 0.
                    if (VisibleDecimalDigits == -1) { VisibleDecimalDigits = 0; }
                    break;
            }
        }

        /// <summary>
        /// Get \ Set to this property to "LANRERIADataType" (Default is String) for setting the data type
        /// </summary>
        [Browsable(true)]
        [DefaultValue(LANRERIADataType.String)]
        public LANRERIADataType DataType { get; set; }

        /// <summary>
        /// Get \ Set the property to allow null or non-null (required field if it is false). By default it is true.
        /// </summary>
        [DefaultValue(true)]
        public bool IsNullAllow { get; set; }

        /// <summary>
        /// Default padding will be 0. This property cannot be overrided.
        /// </summary>
        protected override Padding DefaultPadding { get { return new Padding(0); } }

        /// <summary>
        /// Default margin will be 0. This property cannot be overrided.
        /// </summary>
        protected override Padding DefaultMargin { get { return new Padding(0); } }

        /// <summary>
        /// Define the Debit Credit Index 0 - Debit, 1 - Credit 
        /// </summary>
        [Browsable(false)]
        public int DefaultDebitCredit { set; get; }

        /// <summary>
        /// Define the Receipt Issue Index 0 - Receipt 1- Issue
        /// </summary>
        [Browsable(false)]
        public int DefaultReceiptIssue { set; get; }

        /// <summary>
        /// Get\Set to this property in Base/Document Currency Only
        /// For default base currency isid use static property - LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.BaseCurrencyISID.
        /// </summary>
        [Browsable(false)]
        [DefaultValue("00000000-0000-0000-0000-000000000000")]
        public Guid CurrencyISID
        {
            get
            {
                // BaseCurrency always answers the base currency and ignores any stored id.
                // DocCurrency falls back to the base currency only while no id is stored. Other
                // types return the stored id as it is.
                if (InputType == LANRERIATextType.BaseCurrency || (InputType == LANRERIATextType.DocCurrency && m_CurrencyID == Guid.Empty))
                {
                    return LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.BaseCurrencyISID;
                }
                return m_CurrencyID;
            }
            set
            {
                // The id is stored whatever the input type, so a later switch to DocCurrency picks
                // it up.
                m_CurrencyID = value;
                SetVisibleDecimalDigits();
            }
        }

        private Guid m_CurrencyID = Guid.Empty;


        /// <summary>
        /// Get\Set to this property to unit isid. 
        /// </summary>
        [Browsable(false)]
        [DefaultValue("00000000-0000-0000-0000-000000000000")]
        public Guid UnitID
        {
            get { return m_UnitID; }
            set
            {
                m_UnitID = value;
                SetVisibleDecimalDigits();
            }
        }
        private Guid m_UnitID = Guid.Empty;

        /// <summary>
        /// Get\Set to this property if negative value is allow
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool AllowNegative { private get; set; }

        private bool m_IsPassWordTextBox = false;
        /// <summary>
        /// Get\Set to this property, if the control is for password.
        /// </summary>
        [DefaultValue(false)]
        public bool IsPassWordTextBox
        {
            get { return m_IsPassWordTextBox; }
            set
            {
                m_IsPassWordTextBox = value;
                // '\0' turns masking off again.
                if (m_IsPassWordTextBox) { PasswordChar = '*'; }
                else { PasswordChar = '\0'; }

            }
        }

        private int m_VisibleDecimalDigits = -1;
        /// <summary>
        /// Get\Set value to the number of digit after decimal for numeric and currency type text box
        /// </summary>
        [Browsable(true)]
        [DefaultValue(-1)]
        public int VisibleDecimalDigits
        {
            get { return m_VisibleDecimalDigits; }
            set
            {
                // A value of 0 or more on a non-numeric box switches it to Numeric. That switch
                // runs SetVisibleDecimalDigits, which replaces the value just given with the
                // unit's digits when UnitID has a format definition. A negative value on a numeric
                // or currency box switches it back to String.
                m_VisibleDecimalDigits = value;
                if (m_VisibleDecimalDigits >= 0)
                {
                    if (InputType != LANRERIATextType.Numeric && InputType != LANRERIATextType.BaseCurrency && InputType != LANRERIATextType.DocCurrency)
                    {
                        InputType = LANRERIATextType.Numeric;
                    }
                }
                else
                {
                    if (InputType == LANRERIATextType.Numeric || InputType == LANRERIATextType.BaseCurrency || InputType == LANRERIATextType.DocCurrency)
                    {
                        InputType = LANRERIATextType.String;
                    }
                }
            }
        }

        /// <summary>
        /// Get\Set to this property to text.
        /// </summary>
        public new string Text
        {
            get
            {
                string m_strReturnText = base.Text;
                // Numeric always treats the comma as the group separator, whatever the unit.
                if (InputType == LANRERIATextType.Numeric) { m_strReturnText = base.Text.Replace(",", ""); }
                else if (InputType == LANRERIATextType.BaseCurrency || InputType == LANRERIATextType.DocCurrency)
                {
                    if (LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.CurrencyFormatsDefinition.ContainsKey(CurrencyISID))
                    {
                        if (!String.IsNullOrWhiteSpace(LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.CurrencyFormatsDefinition[CurrencyISID].CurrencyFormatInfo.CurrencyGroupSeparator))
                        {
                            // The group separator is removed before the decimal separator is
                            // turned into a dot. With group "." and decimal ",", "1.234,56"
                            // becomes "1234,56" and then "1234.56"; the other order would give
                            // "123456".
                            m_strReturnText = base.Text.Replace(LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.CurrencyFormatsDefinition[CurrencyISID].CurrencyFormatInfo.CurrencyGroupSeparator, "");
                        }
                        if (!String.IsNullOrWhiteSpace(LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.CurrencyFormatsDefinition[CurrencyISID].CurrencyFormatInfo.CurrencySymbol))
                        {
                            m_strReturnText = m_strReturnText.Replace(LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.CurrencyFormatsDefinition[CurrencyISID].CurrencyFormatInfo.CurrencySymbol, "");
                        }
                        if (!String.IsNullOrWhiteSpace(LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.CurrencyFormatsDefinition[CurrencyISID].CurrencyFormatInfo.CurrencyDecimalSeparator))
                        {
                            m_strReturnText = m_strReturnText.Replace(LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.CurrencyFormatsDefinition[CurrencyISID].CurrencyFormatInfo.CurrencyDecimalSeparator, ".");
                        }
                        // Trim removes the spaces left where the currency symbol stood.
                        m_strReturnText = m_strReturnText.Trim();
                    }
                    else if (!String.IsNullOrWhiteSpace(","))
                    {
                        // Without a format definition for the currency, the comma is taken as the
                        // group separator, as for Numeric.
                        m_strReturnText = base.Text.Replace(",", "");
                    }
                }
                // Single quotes are doubled for every input type, so "it's" reads back as "it''s".
                // Reading Text and writing it back doubles them again.
                return m_strReturnText.Replace("'", "''");
            }
            set
            {
                // For numeric and currency types the value must not be null, since Replace is
                // called on it.
                string m_strSetText = value;
                if (InputType == LANRERIATextType.Numeric)
                {
                    // Commas go before conversion so that grouped input such as "1,234.5" converts
                    // as 1234.5.
                    m_strSetText = m_strSetText.Replace(",", "");
                    m_strSetText = LANRERIAConvert.GetFormatedNumeric(LANRERIAConvert.ToDouble(m_strSetText), VisibleDecimalDigits);
                }
                else if (InputType == LANRERIATextType.BaseCurrency || InputType == LANRERIATextType.DocCurrency)
                {
                    if (LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.CurrencyFormatsDefinition.ContainsKey(CurrencyISID))
                    {
                        //the getter gives the decimal separator as a dot, which a dot group separator must not take
                        if (LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.CurrencyFormatsDefinition[CurrencyISID].CurrencyFormatInfo.CurrencyGroupSeparator != ".")
                        {
                            m_strSetText = m_strSetText.Replace(LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.CurrencyFormatsDefinition[CurrencyISID].CurrencyFormatInfo.CurrencyGroupSeparator, "");
                        }
                    }
                    else
                    {
                        m_strSetText = m_strSetText.Replace(",", "");
                    }
                    double m_dblValue = LANRERIAConvert.ToDouble(m_strSetText);
                    // A text starting with a minus that converts to zero keeps its sign. An entry
                    // of only "-" or "-0" is shown as a minus before the formatted zero instead of
                    // losing the sign.
                    if (m_strSetText.Trim().StartsWith("-") && m_dblValue == 0)
                    {
                        m_strSetText = "-" + LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.GetFormatedCurrency(m_dblValue, CurrencyISID, false, false, false, true);
                    }
                    else
                    {
                        m_strSetText = LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.GetFormatedCurrency(m_dblValue, CurrencyISID, false, false, false, true);
                    }
                }
                base.Text = m_strSetText;
            }
        }

        /// <summary>
        /// Get the Text of the Text Box as it appear on the screen when Leave event has been fired
        /// This is not the value in actual text box. This is for reference purpose.
        /// </summary>
        [Browsable(false)]
        public string FormattedText { get { return base.Text; } }

        /// <summary>
        /// Define the maximum length of the text. Default is 0 if this property is not set
        /// </summary>
        [DefaultValue(0)]
        public int MaxLength
        {
            get { return base.Properties.MaxLength; }
            set { base.Properties.MaxLength = value; }
        }

        /// <summary>
        /// Define the minimum length of the text entry. Default is 0 if this property is not set.
        /// </summary>
        [DefaultValue(0)]
        public int MinLength { get; set; }

        /// <summary>
        /// Define the text box is a read only control. By default it is false.
        /// </summary>
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return base.Properties.ReadOnly; }
            set { base.Properties.ReadOnly = value; }
        }

        /// <summary>
        /// Get/Set to this property to "TextAlign" for setting the text alignment
        /// Left, Right, Center is the only option
        /// Text alignment would be specific to input type
        /// Numeric, DocCurrency, BaseCurrency will have that text alignment by default
        /// </summary>
        [DefaultValue(HorizontalAlignment.Left)]
        [Browsable(false)]
        public new HorizontalAlignment TextAlign
        {
            get { return LANRERIAUserControlUtility.GetWindowsAlignForDevExpressAlign(Properties.Appearance.TextOptions.HAlignment); }
            set
            {
                HorzAlignment m_TextAlign = LANRERIAUserControlUtility.GetDevXAlignForWindowsAlign(value);
                if (Properties.Appearance.TextOptions.HAlignment != m_TextAlign)
                {
                    Properties.Appearance.TextOptions.HAlignment = m_TextAlign;
                }
            }
        }

        /// <summary>
        /// Get\Set to this property "char" if the control is for password. 
        /// User must pass max length through this control to restrict character enty for password
        /// </summary>
        [Browsable(false)]
        [DefaultValue(default(char))]
        public new char PasswordChar
        {
            get { return base.Properties.PasswordChar; }
            set { base.Properties.PasswordChar = value; }
        }

        /// <summary>
        /// Get\Set to this property if the control is visible or not
        /// </summary>
        [Browsable(false)]
        [DefaultValue(true)]
        public bool LANRERIAVisibility
        {
            get { return m_LANRERIAVisibility; }
            set
            {
                // base.Visible is touched only on a change, but the label is synced every time.
                // Assigning the current value therefore still pushes it to a newly attached label.
                if (m_LANRERIAVisibility != value)
                {
                    base.Visible = value;
                    m_LANRERIAVisibility = value;
                }
                if (m_ControlLabel != null)
                {
                    m_ControlLabel.LANRERIAVisibility = value;
                }
            }
        }

        private bool m_LANRERIAVisibility = true;

        /// <summary>
        /// if control labal is set to the control. Visibility will be applied to the label as well
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public LANRERIALabel ControlLabel
        {
            get { return m_ControlLabel; }
            set
            {
                m_ControlLabel = value;
                // Assigning the property to itself passes the current visibility to the new label.
                LANRERIAVisibility = LANRERIAVisibility;
            }
        }

        private LANRERIALabel m_ControlLabel;

        /// <summary>
        /// Get\Set to this property to true if tab key should not send to the next control on pressing enter key
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool SupressSendTabKey { get; set; }

        /// <summary>
        /// The control unique name as database names has been read from the database
        /// </summary>
        [Browsable(false)]
        [DefaultValue("")]
        public string ControlUniqueName { get; set; }

        #region Intenal Event To Control the User Entry

        private void LANRERIATextBox_Validating(object sender, CancelEventArgs e)
        {
            // While the form is closing, no entry is checked, so an invalid value cannot hold the
            // form open.
            if (LANRERIAUserControlUtility.StopValidationAsFormClosing)
            {
                e.Cancel = false;
                return;
            }
            if (InputType == LANRERIATextType.Email)
            {
                string m_strEmail = "^([_a-z0-9-]+(\\.[_a-z0-9-]+)*@[a-z0-9-]+(\\.[a-z0-9-]+)*(\\.[a-z]{2,}))$";
                if (String.IsNullOrWhiteSpace(Text))
                {
                    e.Cancel = false;
                }
                else if (!Regex.Match((Text.Trim()), m_strEmail, RegexOptions.IgnoreCase).Success)
                {
                    e.Cancel = true;
                }
            }
        }

        private void LANRERIATextBox_Enter(object sender, EventArgs e)
        {
            // The colour in use before focus is saved so that Leave restores it rather than a
            // fixed colour. SelectAll makes the first key typed replace the whole entry.
            m_DefaultBackColor = BackColor;
            BackColor = LANRERIAUserControlDefaultConstants.TEXT_TYPE_WITH_FOCUS_BACK_COLOR;
            SelectAll();
        }

        private Color m_DefaultBackColor = LANRERIAUserControlDefaultConstants.TEXT_TYPE_NO_FOCUS_BACK_COLOR;

        private void LANRERIATextBox_Leave(object sender, EventArgs e)
        {
            BackColor = m_DefaultBackColor;
            if (InputType == LANRERIATextType.Numeric || InputType == LANRERIATextType.BaseCurrency || InputType == LANRERIATextType.DocCurrency)
            {
                // Reading Text strips separators and the symbol, and writing it back formats it
                // again, so after focus leaves the entry shows in the unit or currency format.
                // String entries are not round-tripped here, so their quotes are not doubled.
                Text = Text;
            }
        }

        private void LANRERIATextBox_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Enter and Down move to the next control unless SupressSendTabKey is set, while
                // Up always moves to the previous one. e.Handled is set only when a key is sent.
                case Keys.Enter:
                    {
                        if (!SupressSendTabKey)
                        {
                            SendKeys.Send(LANRERIAKeyUtility.SendTabKey);
                            e.Handled = true;
                        }
                    }
                    break;
                case Keys.Up:
                    {
                        SendKeys.Send(LANRERIAKeyUtility.SendShiftTabKey);
                        e.Handled = true;
                    }
                    break;
                case Keys.Down:
                    {
                        if (!SupressSendTabKey)
                        {
                            SendKeys.Send(LANRERIAKeyUtility.SendTabKey);
                            e.Handled = true;
                        }
                    }
                    break;
            }
        }

        private void LANRERIATextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace is let through before the type checks, because the numeric and the
            // Receipt/Issue and Debit/Credit types below swallow every key they do not expect.
            if ((Char)Keys.Back == e.KeyChar)
            {
                e.Handled = false;
                return;
            }
            switch (InputType)
            {
                case LANRERIATextType.Numeric:
                case LANRERIATextType.BaseCurrency:
                case LANRERIATextType.DocCurrency:
                    {
                        if (e.KeyChar == '.')
                        {
                            // The check reads the whole Text, where a currency's own decimal
                            // separator already appears as a dot. With all text selected after
                            // Enter, a dot cannot replace an existing one. With 0 visible digits
                            // no dot is accepted.
                            if (Text.Contains('.') || VisibleDecimalDigits == 0)
                            {
                                e.Handled = true;
                            }
                        }
                        else if (e.KeyChar == '-')
                        {
                            // A minus is accepted only when AllowNegative is set and Text holds
                            // none yet.
                            if (!AllowNegative || Text.Contains('-'))
                            {
                                e.Handled = true;
                            }
                        }
                        else if (!char.IsNumber(e.KeyChar))
                        {
                            e.Handled = true;
                        }
                    }
                    break;
                case LANRERIATextType.ReceiptIssue:
                    {
                        // R or I, in either case, replaces the whole text with the display string
                        // for Receipt or Issue. Every other key is swallowed, so from the keyboard
                        // the box holds only those two values.
                        if (LANRERIAConvert.ToString(e.KeyChar).ToUpper() == LANRERIAConvert.ToString('R') ||
                            LANRERIAConvert.ToString(e.KeyChar).ToUpper() == LANRERIAConvert.ToString('I'))
                        {
                            string strReceipt = LANRERIAResourceUtility.GetStringValue("None", "Receipt", StringType.Display.ToString());
                            string strIssue = LANRERIAResourceUtility.GetStringValue("None", "Issue", StringType.Display.ToString());
                            Text = LANRERIAConvert.ToString(e.KeyChar).ToUpper() == LANRERIAConvert.ToString('R') ? strReceipt : strIssue;
                            e.Handled = true;
                        }
                        else
                        {
                            e.Handled = true;
                        }
                    }
                    break;
                case LANRERIATextType.DebitCredit:
                    {
                        // The same applies to D and C, which give "Dr" and "Cr". Tag is not
                        // changed here; in this class only ClearText sets it.
                        if (LANRERIAConvert.ToString(e.KeyChar).ToUpper() == LANRERIAConvert.ToString('D') ||
                            LANRERIAConvert.ToString(e.KeyChar).ToUpper() == LANRERIAConvert.ToString('C'))
                        {
                            string strDebit = "Dr";
                            string strCredit = "Cr";
                            Text = LANRERIAConvert.ToString(e.KeyChar).ToUpper() == LANRERIAConvert.ToString('D') ? strDebit : strCredit;
                            e.Handled = true;
                        }
                        else
                        {
                            e.Handled = true;
                        }
                    }
                    break;
                default:
                    e.Handled = false;
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Clear the text of the control. The textbox will be cleared and back to default.
        /// </summary>
        public void ClearText()
        {
            switch (InputType)
            {
                case LANRERIATextType.Numeric:
                case LANRERIATextType.BaseCurrency:
                case LANRERIATextType.DocCurrency:
                    Text = "0";
                    break;
                case LANRERIATextType.DebitCredit:
                    // Any value other than 0 gives Credit. Tag holds 0 or 1 in step with the text
                    // shown.
                    if (DefaultDebitCredit == 0)
                    {
                        Text = "Dr";
                        Tag = 0;
                    }
                    else
                    {
                        Text = "Cr";
                        Tag = 1;
                    }
                    break;
                case LANRERIATextType.ReceiptIssue:
                    {
                        // Any value other than 0 gives Issue. Unlike the key handler, these texts
                        // are fixed and do not come from the resource strings.
                        if (DefaultReceiptIssue == 0)
                        {
                            Text = "Receipt";
                            Tag = 0;
                        }
                        else
                        {
                            Text = "Issue";
                            Tag = 1;
                        }
                    }
                    break;
                default:
                    Text = string.Empty;
                    break;
            }
        }

        #region Configure The Control

        private void ConfigureComponent()
        {
            ////Set The Default Behaviour
            DoubleBuffered = true;
            DataType = LANRERIADataType.String;
            // InputType is set before VisibleDecimalDigits. With String, the CurrencyISID and
            // UnitID setters below change no digits.
            InputType = LANRERIATextType.String;
            IsNullAllow = true;
            IsPassWordTextBox = false;
            VisibleDecimalDigits = -1;
            MaxLength = 0;
            MinLength = 0;
            ReadOnly = false;
            PasswordChar = default(Char);
            TextAlign = HorizontalAlignment.Left;
            LANRERIAVisibility = true;
            ControlLabel = null;
            CurrencyISID = Guid.Empty;
            UnitID = Guid.Empty;
            AllowNegative = false;
            SupressSendTabKey = false;
            ControlUniqueName = "";

            //Apply the event
            Leave += LANRERIATextBox_Leave;
            Enter += LANRERIATextBox_Enter;
            KeyDown += LANRERIATextBox_KeyDown;
            KeyPress += LANRERIATextBox_KeyPress;
            Validating += LANRERIATextBox_Validating;

            //Set default text if any
            ResetText();
            // With the String type, the setter stores the empty string as given.
            Text = string.Empty;
        }

        #endregion

        #region Dispose Controls
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Leave -= LANRERIATextBox_Leave;
                Enter -= LANRERIATextBox_Enter;
                KeyDown -= LANRERIATextBox_KeyDown;
                KeyPress -= LANRERIATextBox_KeyPress;
                Validating -= LANRERIATextBox_Validating;
            }
            base.Dispose(disposing); 
        }

        #endregion

    }
}
