/*
 * Provides a masked DevExpress text box that holds a date, or a time of day, in one of five field
 * layouts and converts between its text and a DateTime. The Date getter parses the text, and the
 * Date setter writes formatted text and raises ValueChanged when the text changes. DateMaskType
 * and MaskSeperator together rebuild the edit mask, so the separator char must be settled before
 * the mask is built. On Validating, AutoComplete fills blank or zero fields from the server date
 * and writes the result back through Date. IsValidDate then checks it against the empty rule, the
 * min/max bounds and the configured period rules.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPivotGrid;
using LANRERIASoftUtility;
using LANRERIASoftUtility.Model;

namespace JalroNix
{
    #region LANRERIADate

    /// <summary>
    /// Text-box control whose Text is the only store of the value; every read of Date, Day, Month
    /// or Year re-parses the current text, so edits not yet validated are seen immediately.
    /// </summary>
    [ToolboxBitmap(typeof(TextEdit))]
    public class LANRERIADate : DevExpress.XtraEditors.TextEdit, IFCAUserControl
    {
        /// <summary>
        /// Handlers always receive null as the EventArgs, both from the Date setter and from
        /// Validating.
        /// </summary>
        public delegate void ValueChangedEvent(object sender, EventArgs e);
        public event ValueChangedEvent ValueChanged;

        /// <summary>
        /// Backing field for DateMaskType; only written through that property, which also rebuilds
        /// the mask.
        /// </summary>
        private LANRERIADateTimeType m_Type;
        /// <summary>
        /// Compared case-insensitively against the third field in the Clk24 layout, and written as
        /// that field by the Date setter.
        /// </summary>
        private String m_Am = "AM", m_Pm = "PM";

        /// <summary>
        /// Zero padding and margin so the control lines up flush with surrounding layout cells.
        /// </summary>
        protected override Padding DefaultPadding
        {
            get { return new Padding(0); }
        }

        protected override Padding DefaultMargin
        {
            get { return new Padding(0); }
        }

        /// <summary>
        /// Forwards to the DevExpress repository Properties.ReadOnly, so reads and writes always
        /// reflect the editor's own state.
        /// </summary>
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return base.Properties.ReadOnly; }
            set { base.Properties.ReadOnly = value; }
        }

        /// <summary>
        /// Chooses which calendar day AutoCompleteTime combines with a typed time; only used by the
        /// Clk24 and Clk12 layouts.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(LANRERIADefaultDateInTimeMode.Server)]
        public LANRERIADefaultDateInTimeMode DefaultDateInTimeMode { get; set; }

        /// <summary>
        /// Source of the calendar day when DefaultDateInTimeMode is Control; when null,
        /// AutoCompleteTime keeps the server date.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public LANRERIADate BindedDateControlInTimeMode { get; set; }

        /// <summary>
        /// The Check* flags each switch one rule in IsValidDate; they are only consulted for the
        /// three date layouts, never for time layouts.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(true)]
        public bool CheckBookPeriod { get; set; }

        [Browsable(false)]
        [DefaultValue(true)]
        public bool CheckAcctPeriod { get; set; }

        [Browsable(false)]
        [DefaultValue(true)]
        public bool CheckBackDate { get; set; }

        [Browsable(false)]
        [DefaultValue(true)]
        public bool CheckPostDate { get; set; }

        [Browsable(false)]
        [DefaultValue(true)]
        public bool CheckLockPeriod { get; set; }

        /// <summary>
        /// Parses Text into a DateTime using the current layout; blank or unparseable input yields
        /// LANRERIAConvert.DBMinimumDate rather than throwing.
        /// </summary>
        [Browsable(false)]
        public DateTime Date
        {
            get
            {
                // Splitting on the same separator the mask was built with gives one array slot per
                // mask field, e.g. "05-03-2024" gives ["05","03","2024"].
                var arrText = Text.Split(MaskSeperatorChar);
                var date = LANRERIAConvert.DBMinimumDate;
                int length = arrText.Length;
                for (int i = 0; i < length; i++)
                {
                    // Unfilled mask positions show the placeholder char; stripping it and turning
                    // an empty field into "0" makes the later DateTime constructor throw, which
                    // the catch turns into DBMinimumDate.
                    arrText[i] = arrText[i].Replace(LANRERIAConvert.ToString(this.Properties.Mask.PlaceHolder), "");
                    if (string.IsNullOrWhiteSpace(arrText[i]))
                        arrText[i] = "0";
                }
                try
                {
                    switch (DateMaskType)
                    {
                        // Fields here are read as day, month, then a two-digit year offset from
                        // 2000, the same order the setter writes; "05-03-24" gives 5 March 2024.
                        case LANRERIADateTimeType.MMddyy:
                        {
                            // Fewer than three fields cannot form a date, so the minimum date is
                            // returned as the empty value.
                            if (length <= 2)
                                return date;
                            var year = 2000 + LANRERIAConvert.ToInt32(arrText[2]);
                            date = new DateTime(year, LANRERIAConvert.ToInt32(arrText[1]), LANRERIAConvert.ToInt32(arrText[0]));
                        }
                            break;
                        case LANRERIADateTimeType.ddMMyyyy:
                        {
                            if (length <= 2)
                                return date;
                            date = new DateTime(LANRERIAConvert.ToInt32(arrText[2]), LANRERIAConvert.ToInt32(arrText[1]), LANRERIAConvert.ToInt32(arrText[0]));
                        }
                            break;
                        case LANRERIADateTimeType.MMddyyyy:
                        {
                            if (length <= 2)
                                return date;
                            // Month-first order: "03-05-2024" gives 5 March 2024.
                            date = new DateTime(LANRERIAConvert.ToInt32(arrText[2]), LANRERIAConvert.ToInt32(arrText[0]), LANRERIAConvert.ToInt32(arrText[1]));
                        }
                            break;
                        case LANRERIADateTimeType.Clk24:
                        {
                            if (length <= 2)
                                return date;
                            // The stored hour is on a 12-hour scale; "07:30:PM" becomes 19:30,
                            // "12:15:AM" becomes 00:15, while "12:15:PM" stays 12:15.
                            int hour = LANRERIAConvert.ToInt32(arrText[0]);
                            if (string.Compare(arrText[2].Trim(), m_Pm, true) == 0 && hour < 12)
                                hour = hour + 12;
                            else if (string.Compare(arrText[2].Trim(), m_Am, true) == 0 && hour == 12)
                                hour = 0;
                            // AutoCompleteTime supplies the calendar day, so the returned value
                            // carries both that day and the typed time.
                            date = AutoCompleteTime(hour, LANRERIAConvert.ToInt32(arrText[1]));
                        }
                            break;
                        case LANRERIADateTimeType.Clk12:
                        {
                            // This layout has only hour and minute fields; the hour is taken as
                            // typed, 0 to 23.
                            if (length <= 1)
                                return date;
                            date = AutoCompleteTime(LANRERIAConvert.ToInt32(arrText[0]), LANRERIAConvert.ToInt32(arrText[1]));
                        }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    return date;
                }
                return date;
            }
            // Writes the value as mask text in the current layout; DBMinimumDate and
            // DateTime.MinValue are written as blank fields rather than as digits.
            set
            {
                string oldText = this.Text;
                switch (DateMaskType)
                {
                    case LANRERIADateTimeType.MMddyy:
                    {
                        // The D2 specifier zero-pads, so 5 March 2024 becomes "05-03-24";
                        // Remove(0, 2) keeps the last two digits of the four-digit year string.
                        var format = "{0:D" + 2 + "}" + MaskSeperatorChar + "{1:D" + 2 + "}" + MaskSeperatorChar + "{2:D" + 2 + "}";
                        if (value != LANRERIAConvert.DBMinimumDate && value != DateTime.MinValue)
                            Text = string.Format(format, value.Day, value.Month, LANRERIAConvert.ToString(value.Year).Remove(0, 2));
                        else
                            Text = "  " + MaskSeperatorChar + "  " + MaskSeperatorChar + "  ";
                    }
                        break;
                    case LANRERIADateTimeType.ddMMyyyy:
                    {
                        var format = "{0:D" + 2 + "}" + MaskSeperatorChar + "{1:D" + 2 + "}" + MaskSeperatorChar + "{2:D" + 4 + "}";
                        if (value != LANRERIAConvert.DBMinimumDate && value != DateTime.MinValue)
                            Text = string.Format(format, value.Day, value.Month, value.Year);
                        else
                            Text = "  " + MaskSeperatorChar + "  " + MaskSeperatorChar + "    ";
                    }
                        break;
                    case LANRERIADateTimeType.MMddyyyy:
                    {
                        var format = "{0:D" + 2 + "}" + MaskSeperatorChar + "{1:D" + 2 + "}" + MaskSeperatorChar + "{2:D" + 4 + "}";
                        if (value != LANRERIAConvert.DBMinimumDate && value != DateTime.MinValue)
                            Text = string.Format(format, value.Month, value.Day, value.Year);
                        else
                            Text = "  " + MaskSeperatorChar + "  " + MaskSeperatorChar + "    ";
                    }
                        break;
                    case LANRERIADateTimeType.Clk24:
                    {
                        // The third item uses width 2 rather than a digit format, because it is
                        // the AM/PM text, not a number.
                        var format = "{0:D" + 2 + "}" + MaskSeperatorChar + "{1:D" + 2 + "}" + MaskSeperatorChar + "{2:" + 2 + "}";
                        if (value != LANRERIAConvert.DBMinimumDate && value != DateTime.MinValue)
                        {
                            var ampm = m_Am;
                            var hour = value.Hour;
                            // Converts the 0 to 23 hour to the 12-hour form the Clk24 mask shows:
                            // 0 becomes 12 AM, 13 becomes 1 PM, and 12 stays 12 PM.
                            if (hour >= 12)
                            {
                                ampm = m_Pm;
                                if (hour > 12)
                                    hour -= 12;
                            }
                            else if (hour == 0)
                                hour = 12;

                            Text = string.Format(format, hour, value.Minute, ampm);
                        }

                        else
                            Text = "  " + MaskSeperatorChar + "  ";
                    }
                        break;
                    case LANRERIADateTimeType.Clk12:
                    {
                        var format = "{0:D" + 2 + "}" + MaskSeperatorChar + "{1:D" + 2 + "}";
                        if (value != LANRERIAConvert.DBMinimumDate && value != DateTime.MinValue)
                            Text = string.Format(format, value.Hour, value.Minute);
                        else
                            Text = "  " + MaskSeperatorChar + "  ";
                    }
                        break;
                }
                // ValueChanged fires only on an actual text change, so assigning the same value
                // twice raises it once; Reset and direct Text assignments bypass it.
                if (string.Compare(oldText, Text) != 0)
                {
                    if (ValueChanged != null)
                        ValueChanged(this, null);
                }
            }
        }

        [Browsable(false)]
        [DefaultValue(true)]
        public bool CheckPermissionPeriod { get; set; }

        /// <summary>
        /// Day, Month and Year each re-parse Text through Date; when the text is empty or invalid
        /// they report the parts of DBMinimumDate.
        /// </summary>
        [Browsable(false)]
        public int Day
        {
            get { return this.Date.Day; }
        }

        [Browsable(false)]
        public int Month
        {
            get { return this.Date.Month; }
        }

        [Browsable(false)]
        public int Year
        {
            get { return this.Date.Year; }
        }
        
        /// <summary>
        /// Setting the layout also rebuilds the edit mask from the current separator; existing text
        /// is not reformatted.
        /// </summary>
        [DefaultValue(LANRERIADateTimeType.ddMMyyyy)]
        public LANRERIADateTimeType DateMaskType
        {
            get { return this.m_Type; }
            set
            {
                this.m_Type = value;
                switch (this.m_Type)
                {
                    case LANRERIADateTimeType.MMddyy:
                        // In the simple mask '#' takes a digit or a space, so each field may be
                        // left partly blank for AutoComplete to fill.
                        this.Mask = "##" + MaskSeperatorChar + "##" + MaskSeperatorChar + "##";
                        break;
                    case LANRERIADateTimeType.ddMMyyyy:
                    case LANRERIADateTimeType.MMddyyyy:
                        this.Mask = "##" + MaskSeperatorChar + "##" + MaskSeperatorChar + "####";
                        break;
                    case LANRERIADateTimeType.Clk24:
                        // L requires a letter and \m is a literal m, so the third field is one
                        // typed letter followed by a fixed m; that literal is why IsEmptyDate
                        // strips "m".
                        this.Mask = "##" + MaskSeperatorChar + "##" + MaskSeperatorChar + @"L\m";
                        break;
                    case LANRERIADateTimeType.Clk12:
                        this.Mask = "##" + MaskSeperatorChar + "##";
                        break;
                }
            }
        }

        /// <summary>
        /// When true, IsValidDate accepts a fully blank control; otherwise blank input fails as an
        /// invalid entry.
        /// </summary>
        [DefaultValue(false)]
        public bool IsNullAllow { get; set; }

        /// <summary>
        /// True when nothing but spaces, separators, placeholders and the literal m of the Clk24
        /// mask remains, meaning the user typed no field at all.
        /// </summary>
        [Browsable(false)]
        public bool IsEmptyDate
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.Text.Replace(" ", "").Replace(LANRERIAConvert.ToString(this.MaskSeperatorChar), "").Replace(LANRERIAConvert.ToString(this.Properties.Mask.PlaceHolder), "").Replace("m", "")))
                    return true;
                else
                    return false;
            }
        }

        private LANRERIADateMaskSeperator m_MaskSeperator;
        [DefaultValue(LANRERIADateMaskSeperator.DashMask)]
        public LANRERIADateMaskSeperator MaskSeperator
        {
            get { return m_MaskSeperator; }
            // Reassigning DateMaskType to itself reruns its setter so the mask is rebuilt with the
            // new separator char.
            set
            {
                m_MaskSeperator = value;
                DateMaskType = DateMaskType;
            }
        }

        [Browsable(false)]
        private char MaskSeperatorChar
        {
            // Time layouts always use ':' whatever MaskSeperator says; any separator value outside
            // the three cases falls back to '-'.
            get
            {
                if (DateMaskType == LANRERIADateTimeType.Clk24 || DateMaskType == LANRERIADateTimeType.Clk12)
                    return ':';
                switch (MaskSeperator)
                {
                    case LANRERIADateMaskSeperator.SlashMask: return '/';
                    case LANRERIADateMaskSeperator.FullStopMask: return '.';
                    case LANRERIADateMaskSeperator.DashMask: return '-';
                }
                return '-';
            }
        }

        /// <summary>
        /// The setters are protected because the parsing in Date depends on the mask being a simple
        /// mask built by DateMaskType.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(MaskType.Simple)]
        public MaskType MaskType
        {
            get { return base.Properties.Mask.MaskType; }
            protected set { base.Properties.Mask.MaskType = value; }
        }

        [Browsable(false)]
        [DefaultValue("##-##-####")]
        public string Mask
        {
            get { return this.Properties.Mask.EditMask; }
            protected set { this.Properties.Mask.EditMask = value; }
        }

        /// <summary>
        /// Tracks the requested visibility separately from Visible, so the value survives while a
        /// parent container hides the control.
        /// </summary>
        private bool m_LANRERIAVisibility = true;
        [Browsable(false)]
        [DefaultValue(true)]
        public bool LANRERIAVisibility
        {
            get { return this.m_LANRERIAVisibility; }
            // Visible is touched only on a real change, but the label is updated on every
            // assignment so a newly attached label picks up the current state.
            set
            {
                if (this.m_LANRERIAVisibility != value)
                {
                    this.Visible = value;
                    this.m_LANRERIAVisibility = value;
                }
                if (this.m_ControlLabel != null)
                {
                    this.m_ControlLabel.LANRERIAVisibility = value;
                }
            }
        }
        /// <summary>
        /// All defaults, event wiring and, at run time, the date bounds are applied in
        /// ConfigureComponent.
        /// </summary>
        public LANRERIADate()
        {
            ConfigureComponent();
        }

        #region Implementation of IFCAUserControl
        private LANRERIALabel m_ControlLabel;
        [Browsable(false)]
        [DefaultValue(null)]
        public LANRERIALabel ControlLabel
        {
            get { return m_ControlLabel; }
            // Re-assigning LANRERIAVisibility to itself pushes the current visibility onto the
            // newly attached label.
            set
            {
                m_ControlLabel = value;
                LANRERIAVisibility = LANRERIAVisibility;
            }
        }

        /// <summary>
        /// When true, Enter and Down keys are left to the editor instead of moving focus; Up still
        /// moves focus back.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool SupressSendTabKey { get; set; }

        [Browsable(false)]
        [DefaultValue("")]
        public string ControlUniqueName { get; set; }

        [Browsable(true)]
        [DefaultValue(LANRERIADataType.Normal)]
        public LANRERIADataType DataType { get; set; }
        #endregion

        /// <summary>
        /// Records the text at focus entry; Validating compares against it to decide whether the
        /// user changed the value.
        /// </summary>
        private void LANRERIADate_Enter(object sender, EventArgs e)
        {
            SelectAll();
            // Saves the current back colour so Leave can restore it after the focus highlight.
            m_DefaultBackColor = this.BackColor;
            this.BackColor = LANRERIAUserControlDefaultConstants.TEXT_TYPE_WITH_FOCUS_BACK_COLOR;
            m_OldText = this.Text;
        }

        private Color m_DefaultBackColor = LANRERIAUserControlDefaultConstants.TEXT_TYPE_NO_FOCUS_BACK_COLOR;
        private void LANRERIADate_Leave(object sender, EventArgs e)
        {
            this.BackColor = m_DefaultBackColor;
        }

        private void LANRERIADate_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter and Down move to the next control by simulating Tab; Up moves back by
            // simulating Shift+Tab; e.Handled stops the editor from also processing the key.
            switch (e.KeyCode)
            {
                case Keys.Enter:
                case Keys.Down:
                    if (!SupressSendTabKey)
                    {
                        System.Windows.Forms.SendKeys.Send(LANRERIAKeyUtility.SendTabKey);
                        e.Handled = true;
                    }
                    break;
                case Keys.Up:
                    System.Windows.Forms.SendKeys.Send(LANRERIAKeyUtility.SendShiftTabKey);
                    e.Handled = true;
                    break;
            }
        }

        private string m_OldText = string.Empty;
        /// <summary>
        /// Completes partial input and blocks leaving the control while the value fails
        /// IsValidDate, except when the form is closing or a Cancel or Exit button is taking focus.
        /// </summary>
        private void LANRERIADate_Validating(object sender, CancelEventArgs e)
        {
            if (LANRERIAUserControlUtility.StopValidationAsFormClosing)
            {
                e.Cancel = false;
                return;
            }
            var frm = this.FindForm();
            if (frm != null)
            {
                var ctrl = frm.ActiveControl;
                if (ctrl != null)
                {
                    // The exact-type comparison means only LANRERIAButton instances themselves,
                    // not subclasses, let the user leave an invalid date to cancel or exit.
                    if ((ctrl.GetType() == typeof(LANRERIAButton) && (((LANRERIAButton)ctrl).ButtonType == LANRERIAButton.LANRERIAButtonType.Cancel || ((LANRERIAButton)ctrl).ButtonType == LANRERIAButton.LANRERIAButtonType.Exit)) || LANRERIAUserControlUtility.StopValidationAsFormClosing)
                    {
                        e.Cancel = false;
                        return;
                    }
                }
            }
            // Captured before AutoComplete so the code can tell whether completion rewrote the
            // text.
            var typedText = this.Text;
            AutoComplete();
            var checkValidate = IsValidDate();
            // Cancelling keeps focus in the control until the date passes every enabled check.
            e.Cancel = !checkValidate;
            // When AutoComplete changed the text, the Date setter has already raised ValueChanged,
            // so it is raised here only for a valid value typed in full that differs from the text
            // at focus entry.
            if (checkValidate && ValueChanged != null && m_OldText != this.Text && typedText == this.Text)
            {
                ValueChanged(this, null);
            }
        }

        #region Methods
        /// <summary>
        /// Sets all six rule flags used by IsValidDate in one call.
        /// </summary>
        public void SetCheckPeriod(bool checkAcctPeriod, bool checkBackDate, bool checkBookPeriod, bool checkLockPeriod, bool checkPermissionPeriod, bool checkPostDate)
        {
            this.CheckAcctPeriod = checkAcctPeriod;
            this.CheckBackDate = checkBackDate;
            this.CheckBookPeriod = checkBookPeriod;
            this.CheckLockPeriod = checkLockPeriod;
            this.CheckPermissionPeriod = checkPermissionPeriod;
            this.CheckPostDate = checkPostDate;
        }
        /// <summary>
        /// Called once from the constructor; wires the focus, key and validation handlers and sets
        /// every property to its declared default.
        /// </summary>
        private void ConfigureComponent()
        {
            this.DoubleBuffered = true;
            this.IsNullAllow = false;
            this.Enter += LANRERIADate_Enter;
            this.Validating += LANRERIADate_Validating;
            this.Leave += LANRERIADate_Leave;
            this.KeyDown += LANRERIADate_KeyDown;
            this.ReadOnly = false;
            this.CheckBookPeriod = true;
            this.CheckAcctPeriod = true;
            this.CheckPermissionPeriod = true;
            this.CheckLockPeriod = true;
            this.CheckBackDate = true;
            this.CheckPostDate = true;
            this.MaskType = MaskType.Simple;
            // The separator is set before the layout, so the final DateMaskType assignment builds
            // the "##-##-####" mask with the dash separator.
            MaskSeperator = LANRERIADateMaskSeperator.DashMask;
            DateMaskType = LANRERIADateTimeType.ddMMyyyy;
            LANRERIAVisibility = true;
            ControlLabel = null;
            SupressSendTabKey = false;
            ControlUniqueName = "";
            DataType = LANRERIADataType.Normal;
            DefaultDateInTimeMode = LANRERIADefaultDateInTimeMode.Server;
            BindedDateControlInTimeMode = null;

            // Bounds are read from the server date only at run time; in the designer both stay at
            // DBMinimumDate.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                // Accepted range is 70 years before to 30 years after the server date, e.g. a
                // server date in 2024 allows 1954 to 2054.
                SetMinimumDate(LANRERIAUserControlDefaultConstants.SetupVariables.ServerDate.AddYears(-70));
                SetMaximumDate(LANRERIAUserControlDefaultConstants.SetupVariables.ServerDate.AddYears(30));
            }
        }

        /// <summary>
        /// Detaches the handlers added in ConfigureComponent before the base editor is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Enter -= LANRERIADate_Enter;
                this.Validating -= LANRERIADate_Validating;
                this.Leave -= LANRERIADate_Leave;
                this.KeyDown -= LANRERIADate_KeyDown;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fills blank or zero fields of partially typed input from the server date and writes the
        /// result back through the Date setter; fully blank input is left alone so IsNullAllow can
        /// accept it.
        /// </summary>
        private void AutoComplete()
        {
            // Spaces are removed before splitting, so a field padded by '#' positions collapses to
            // its digits or to an empty string.
            var text = this.Text.Replace(" ", "");
            if (this.IsEmptyDate)
                return;
            var value = text.Split(MaskSeperatorChar);
            var length = value.Length;
            for (int i = 0; i < length; i++)
            {
                value[i] = LANRERIAConvert.ToString(value[i]).Replace(LANRERIAConvert.ToString(this.Properties.Mask.PlaceHolder), "");
            }

            // Starting values come from DBMinimumDate; date layouts replace only day, month and
            // year, time layouts only hour and minute, and the setter ignores the parts its layout
            // does not show.
            var day = LANRERIAConvert.DBMinimumDate.Day;
            var month = LANRERIAConvert.DBMinimumDate.Month;
            var year = LANRERIAConvert.DBMinimumDate.Year;
            var min = LANRERIAConvert.DBMinimumDate.Minute;
            var hour = LANRERIAConvert.DBMinimumDate.Hour;

            switch (DateMaskType)
            {
                case LANRERIADateTimeType.MMddyy:
                case LANRERIADateTimeType.ddMMyyyy:
                {
                    // A missing or empty field takes the server date's part: with server date 10
                    // March 2024, typing just "5" in ddMMyyyy gives 5 March 2024.
                    if (length < 1 || value[0].Length == 0)
                        day = LANRERIAUserControlDefaultConstants.SetupVariables.ServerDate.Day;
                    else
                        day = LANRERIAConvert.ToInt32(value[0]);

                    if (length < 2 || value[1].Length == 0)
                        month = LANRERIAUserControlDefaultConstants.SetupVariables.ServerDate.Month;
                    else
                        month = LANRERIAConvert.ToInt32(value[1]);

                    if (length < 3 || value[2].Length == 0)
                        year = LANRERIAUserControlDefaultConstants.SetupVariables.ServerDate.Year;
                    else year = LANRERIAConvert.ToInt32(value[2]);
                }
                    break;
                case LANRERIADateTimeType.MMddyyyy:
                {
                    // Month-first layout: the first field is the month and the second the day.
                    if (length < 1 || value[0].Length == 0)
                        month = LANRERIAUserControlDefaultConstants.SetupVariables.ServerDate.Month;
                    else
                        month = LANRERIAConvert.ToInt32(value[0]);

                    if (length < 2 || value[1].Length == 0)
                        day = LANRERIAUserControlDefaultConstants.SetupVariables.ServerDate.Day;
                    else
                        day = LANRERIAConvert.ToInt32(value[1]);

                    if (length < 3 || value[2].Length == 0)
                        year = LANRERIAUserControlDefaultConstants.SetupVariables.ServerDate.Year;
                    else year = LANRERIAConvert.ToInt32(value[2]);
                }
                    break;
                case LANRERIADateTimeType.Clk24:
                {
                    if (length < 1 || value[0].Length == 0)
                        hour = LANRERIAUserControlDefaultConstants.SetupVariables.ServerDate.Hour;
                    else
                        hour = LANRERIAConvert.ToInt32(value[0]);

                    if (length < 2 || value[1].Length == 0)
                        min = LANRERIAUserControlDefaultConstants.SetupVariables.ServerDate.Minute;
                    else min = LANRERIAConvert.ToInt32(value[1]);
                    // Converts the typed 12-hour value to 24-hour form as the Date getter does, so
                    // "7:30:pm" becomes 19:30 before being written back.
                    if (length >= 3 && !string.IsNullOrWhiteSpace(value[2]) && string.Compare(value[2].Trim(), m_Pm, true) == 0 && hour < 12)
                        hour = hour + 12;
                    else if (length >= 3 && !string.IsNullOrWhiteSpace(value[2]) && string.Compare(value[2].Trim(), m_Am, true) == 0 && hour == 12)
                        hour = 0;
                }
                    break;
                case LANRERIADateTimeType.Clk12:
                {
                    if (length < 1 || value[0].Length == 0)
                        hour = LANRERIAUserControlDefaultConstants.SetupVariables.ServerDate.Hour;
                    else
                        hour = LANRERIAConvert.ToInt32(value[0]);

                    if (length < 2 || value[1].Length == 0)
                        min = LANRERIAUserControlDefaultConstants.SetupVariables.ServerDate.Minute;
                    else min = LANRERIAConvert.ToInt32(value[1]);
                }
                    break;
            }

            try
            {
                // A field typed as zero is treated like an empty one and also takes the server
                // date's part.
                if (day == 0)
                    day = LANRERIAUserControlDefaultConstants.SetupVariables.ServerDate.Day;
                if (month == 0)
                    month = LANRERIAUserControlDefaultConstants.SetupVariables.ServerDate.Month;
                if (year == 0)
                    year = LANRERIAUserControlDefaultConstants.SetupVariables.ServerDate.Year;
                // Short years are taken as 2000-based: "24" becomes 2024 and "5" becomes 2005.
                if (year < 1000)
                    year = year + 2000;
                // Writing through Date reformats the text to the full layout and raises
                // ValueChanged if the text changed.
                this.Date = new DateTime(year, month, day, hour, min, 0);
            }
            catch (Exception ex)
            {
                // a day the month does not have stays as typed, so that IsValidDate refuses it
            }
        }

        /// <summary>
        /// Combines the typed hour and minute with a calendar day chosen by DefaultDateInTimeMode;
        /// seconds are always zero.
        /// </summary>
        private DateTime AutoCompleteTime(int hours, int minutes)
        {
            var dateForTime = LANRERIAUserControlDefaultConstants.SetupVariables.ServerDate;
            #region
            switch (DefaultDateInTimeMode)
            {
                case LANRERIADefaultDateInTimeMode.Server:
                    dateForTime = LANRERIAUserControlDefaultConstants.SetupVariables.ServerDate;
                    break;
                case LANRERIADefaultDateInTimeMode.ServerMinimum:
                    dateForTime = LANRERIAConvert.DBMinimumDate;
                    break;
                case LANRERIADefaultDateInTimeMode.Control:
                    // With no bound control the initial server date is kept, so Control mode falls
                    // back to Server behaviour.
                    if (this.BindedDateControlInTimeMode != null)
                    {
                        dateForTime = this.BindedDateControlInTimeMode.Date;
                    }
                    break;
            }
            #endregion
            // An hour above 23 or minute above 59 makes the DateTime constructor throw; from the
            // Date getter that is caught and returned as DBMinimumDate.
            dateForTime = new DateTime(dateForTime.Year, dateForTime.Month, dateForTime.Day, hours, minutes, 0);
            return dateForTime;
        }

        /// <summary>
        /// Runs the checks in fixed order and stops at the first failure, showing that rule's
        /// message only when ShowMessage is true; time layouts pass once they are not empty.
        /// </summary>
        public bool IsValidDate(bool ShowMessage = true)
        {
            if (this.IsNullAllow)
                if (this.IsEmptyDate)
                    return true;
            var dtDate = this.Date;
            #region
            #region Empty Date
            // Empty or unparseable text reaches here as DBMinimumDate; the message names the
            // attached label's text, or is left blank without a label.
            if (dtDate == LANRERIAConvert.DBMinimumDate || dtDate == DateTime.MinValue)
            {
                if (ShowMessage)
                {
                    var content = string.Empty;
                    if (this.ControlLabel != null)
                    {
                        content = this.ControlLabel.Text;
                    }
                    LANRERIAMessageBox.Show(string.Format(LANRERIAResourceUtility.GetStringValue("None", "MsgInvalidInput", StringType.Message.ToString()), content), LANRERIAResourceUtility.GetStringValue("None", "Error", StringType.Caption.ToString()), MessageBoxButtons.OK);
                }
                return false;
            }
            #endregion Empty Date
            if (DateMaskType != LANRERIADateTimeType.Clk24 && DateMaskType != LANRERIADateTimeType.Clk12)
            {
                #region Minimum Maximum
                // Bounds are inclusive; outside run time both bounds stay at DBMinimumDate, so any
                // other date fails here.
                if (dtDate < m_MinimumDate || dtDate > m_MaximumDate)
                {
                    if (DateMaskType != LANRERIADateTimeType.Clk24 && DateMaskType != LANRERIADateTimeType.Clk12)
                    {
                        if (ShowMessage)
                        {
                            var content = string.Empty;
                            if (this.ControlLabel != null)
                            {
                                content = this.ControlLabel.Text;
                            }
                            LANRERIAMessageBox.Show(string.Format(LANRERIAResourceUtility.GetStringValue("None", "MsgInvalidInput", StringType.Message.ToString()), content), LANRERIAResourceUtility.GetStringValue("None", "Error", StringType.Caption.ToString()), MessageBoxButtons.OK);
                        }
                        return false;
                    }
                }
                #endregion Minimum Maximum
                #region Check Account Period
                if (this.CheckAcctPeriod)
                {
                    // Account, book and permission periods are each inclusive ranges read from the
                    // shared setup variables at check time.
                    if (dtDate < LANRERIAUserControlDefaultConstants.SetupVariables.AcctPeriod.FromDate || dtDate > LANRERIAUserControlDefaultConstants.SetupVariables.AcctPeriod.ToDate)
                    {
                        if (ShowMessage)
                        {
                            LANRERIAMessageBox.Show(LANRERIAResourceUtility.GetStringValue("None", "MsgDateOutOfAccountingPeriod", StringType.Message.ToString()), LANRERIAResourceUtility.GetStringValue("None", "Error", StringType.Caption.ToString()), MessageBoxButtons.OK);
                        }
                        return false;
                    }
                }

                #endregion Check Account Period
                #region Check Book Period
                if (this.CheckBookPeriod)
                {
                    if (dtDate < LANRERIAUserControlDefaultConstants.SetupVariables.BookPeriod.FromDate || dtDate > LANRERIAUserControlDefaultConstants.SetupVariables.BookPeriod.ToDate)
                    {
                        if (ShowMessage)
                        {
                            LANRERIAMessageBox.Show(LANRERIAResourceUtility.GetStringValue("None", "MsgDateOutOfBookPeriod", StringType.Message.ToString()), LANRERIAResourceUtility.GetStringValue("None", "Error", StringType.Caption.ToString()), MessageBoxButtons.OK);
                        }
                        return false;
                    }
                }
                #endregion Check Book Period
                #region Check Permission Period
                if (this.CheckPermissionPeriod)
                {
                    if (dtDate < LANRERIAUserControlDefaultConstants.SetupVariables.PermissionPeriod.FromDate || dtDate > LANRERIAUserControlDefaultConstants.SetupVariables.PermissionPeriod.ToDate)
                    {
                        if (ShowMessage)
                        {
                            LANRERIAMessageBox.Show(LANRERIAResourceUtility.GetStringValue("None", "MsgDateOutOfPermissionPeriod", StringType.Message.ToString()), LANRERIAResourceUtility.GetStringValue("None", "Error", StringType.Caption.ToString()), MessageBoxButtons.OK);
                        }
                        return false;
                    }
                }
                #endregion Check Permission Period
                #region Check Back Date
                if (this.CheckBackDate)
                {
                    // Earliest allowed date is midnight of the server day minus AllowBackDate
                    // days: server date 10 March with AllowBackDate 3 rejects anything before 7
                    // March.
                    if (dtDate < LANRERIAUserControlDefaultConstants.SetupVariables.ServerDate.Date.AddDays(-1 * LANRERIAUserControlDefaultConstants.SetupVariables.AllowBackDate))
                    {
                        if (ShowMessage)
                        {
                            LANRERIAMessageBox.Show(LANRERIAResourceUtility.GetStringValue("None", "MsgDateLessThanAllowedBackDays", StringType.Message.ToString()), LANRERIAResourceUtility.GetStringValue("None", "Error", StringType.Caption.ToString()), MessageBoxButtons.OK);
                        }
                        return false;
                    }
                }
                #endregion Check Back Date
                #region Check Post Date
                if (this.CheckPostDate)
                {
                    // Latest allowed date is midnight of the server day plus AllowPostDate days;
                    // date layouts parse to midnight, so with AllowPostDate 2 on 10 March, 12
                    // March passes and 13 March fails.
                    if (dtDate > LANRERIAUserControlDefaultConstants.SetupVariables.ServerDate.Date.AddDays(LANRERIAUserControlDefaultConstants.SetupVariables.AllowPostDate))
                    {
                        if (ShowMessage)
                        {
                            LANRERIAMessageBox.Show(LANRERIAResourceUtility.GetStringValue("None", "MsgDateGreaterThanAllowedPostkDays", StringType.Message.ToString()), LANRERIAResourceUtility.GetStringValue("None", "Error", StringType.Caption.ToString()), MessageBoxButtons.OK);
                        }
                        return false;
                    }
                }
                #endregion Check Post Date
                #region Check Lock Period
                if (this.CheckLockPeriod)
                {
                    // Any lock period whose inclusive range contains the date rejects it; an empty
                    // list rejects nothing.
                    foreach (var item in LANRERIAUserControlDefaultConstants.SetupVariables.ListLockPeriod)
                    {
                        if (dtDate >= item.FromDate && dtDate <= item.ToDate)
                        {
                            if (ShowMessage)
                            {
                                LANRERIAMessageBox.Show(LANRERIAResourceUtility.GetStringValue("None", "MsgDateWithinLockingPeriod", StringType.Message.ToString()), LANRERIAResourceUtility.GetStringValue("None", "Error", StringType.Caption.ToString()), MessageBoxButtons.OK);
                            }
                            return false;
                        }
                    }
                }
                #endregion Check Lock Period
            }
            #endregion
            return true;
        }

        /// <summary>
        /// Disables the control when neither back nor post days are allowed, leaving the user
        /// unable to change the date.
        /// </summary>
        public void SetDateForUser()
        {
            if (LANRERIAUserControlDefaultConstants.SetupVariables.AllowBackDate == 0 && LANRERIAUserControlDefaultConstants.SetupVariables.AllowPostDate == 0)
            {
                this.Enabled = false;
            }
            else
            {
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Upper bound used by IsValidDate for date layouts; replaced at run time by
        /// ConfigureComponent.
        /// </summary>
        private DateTime m_MaximumDate = LANRERIAConvert.DBMinimumDate;
        public void SetMaximumDate(DateTime maximumDate)
        {
            m_MaximumDate = maximumDate;
        }

        private DateTime m_MinimumDate = LANRERIAConvert.DBMinimumDate;
        public void SetMinimumDate(DateTime minimumDate)
        {
            m_MinimumDate = minimumDate;
        }
        #endregion
        #region Standard Method
        /// <summary>
        /// Clears the text directly, so ValueChanged is not raised and Date afterwards reads as
        /// DBMinimumDate.
        /// </summary>
        public new void Reset()
        {
            this.ResetText();
        }
        #endregion
    }
    #endregion
}
