using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using LANRERIASoftUtility;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using SmartAssembly.Attributes;
using DevExpress.XtraGrid;
using DevExpress.Utils;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Registrator;
using System.Data;

namespace JalroNix
{
    /// <summary>
    /// Note:
    /// 
    /// All Column Types Repsoitory Must Inrehit Repsoitory Control With In The Same Type All other repository item has no value assigned
    /// it will cause grid to become inconsystance and cause to many exception
    /// you need to assigned a Color,SizeMode to PictureEdit, a DropDownRows to ButtonEdit
    /// 
    /// properties ImmediatePopup and NullTesxt MUST be the same so not to break LookUpControl 
    /// Write all custom column type inherit from the same control MUST be the big so not to break repository (control Repsonsitory)
    /// </summary>
    /// 
    #region All detail class of the column
    public class LANRERIACustomizeColumnDetail
    {
        public LANRERIAGridColumnType gridColumnType;

        //This variable is the set only if you used mastertype or look up column type set
        public LANRERIAMasterListType masterListType;

        //This variable is only used for the mastertype column type EnumMasterType Only
        public System.Type enumType;

        //This variable is for set customize type date fromat. it is come priority that the general setting.
        public LANRERIADefaultDateInTimeMode DefaultDateInTimeMode = LANRERIADefaultDateInTimeMode.ColumnBased;

        //This variable is only used for the time column in connection with the date column linking togather 
        //to define the date exactlly that should be linked 
        public LANRERIADate DateControl;

        //This variable is only used for POPCONTAINEER column to show the control control that we link toather
        public Control ControlToPopup;
    }


    public class LANRERIAGridViewColumnDetail
    {
    }

    #endregion

    /// <summary>
    /// This repository item Control support multiselect combobox (actually it is LookUpEdit Control
    /// In the context of simple master not the comlicated one
    /// </summary>
    [UserRepositoryItem("Register")]
    public class LANRERIAGridViewMultiComboBoxColumn : RepositoryItemGridLookUpEdit // Note all columns should be type of repository item
    {
        public class MultiComboColumnDetail : LANRERIAGridViewColumnDetail
        {
            public DataSet DataSource;
            public string DisplayFieldName = String.Empty;
            public string TagFieldName = String.Empty;
            public string FilterFieldName = String.Empty;
            public string ParentColumnName = String.Empty;
            public List<string> VisibleColumnFields = new List<string>(); //List of fields that will be built as gridview columns
            public List<string> SearchColumnFields = new List<string>();//List of field that will be used to filter the row
        }

        internal MultiComboColumnDetail m_ColumnDetail;

        internal const String EditorName = "LANRERIAGridViewGridLookUpEdit";

        public LANRERIAGridViewMultiComboBoxColumn()
        {
            // ImmediatePopup and NullText must match the other lookup-based columns, as the note
            // at the top of the file requires.
            this.ImmediatePopup = true;
            this.NullText = String.Empty;
            // Enter closes the dropdown and accepts the row that is focused.
            this.CloseUpKey = new KeyShortcut(Keys.Return);
        }

        static LANRERIAGridViewMultiComboBoxColumn()
        {
            LANRERIAGridViewMultiComboBoxColumn.Register();
        }

        public static void Register()
        {
            // Either the repository item or the editor can be touched first, and both static
            // constructors call this, so the grid can resolve the editor name whichever class
            // loads first. The name, the editor type and the repository type passed here must stay
            // in step with EditorTypeName on both classes.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(LANRERIAGridViewMultiComboBoxColumn.EditorName,
                typeof(LANRERIAGridViewGridLookUpEdit), typeof(LANRERIAGridViewMultiComboBoxColumn), typeof(DevExpress.XtraEditors.ViewInfo.GridLookUpEditBaseViewInfo),
                 new DevExpress.XtraEditors.Drawing.ButtonEditPainter(), true, null));
        }
        public override string EditorTypeName
        {
            // Must return the same name as LANRERIAGridViewGridLookUpEdit.EditorTypeName, or the
            // grid cannot pair this repository item with its editor.
            get { return LANRERIAGridViewMultiComboBoxColumn.EditorName; }
        }
    }

    /// This is for the multi combobox
    public class LANRERIAGridViewGridLookUpEdit : GridLookUpEdit
    {
        static LANRERIAGridViewGridLookUpEdit()
        {
            LANRERIAGridViewMultiComboBoxColumn.Register();
        }

        public LANRERIAGridViewGridLookUpEdit() : base()
        { }

        public override string EditorTypeName
        {
            get { return LANRERIAGridViewMultiComboBoxColumn.EditorName; }
        }
    }

    /// <summary>
    /// Simple Control To Link With Simple Textbox column type
    /// </summary>
    public class LANRERIAGridViewTextBoxColumn : RepositoryItemTextEdit
    {
    }

    /// <summary>
    /// Simple Control To Link With Simple Memobox column type it allow to
    /// 
    /// MultiLines And Has No Borders, Height Can Be Adjust Based On The Rows Count
    /// </summary>
    public class LANRERIAGridViewMemoBoxColumn : RepositoryItemMemoEdit
    {
        public LANRERIAGridViewMemoBoxColumn()
        {
            // With LinesCount at 0 the line count is not fixed, so the height can follow the
            // wrapped content.
            WordWrap = true;
            LinesCount = 0;
        }
    }

    /// <summary>
    /// Simple Control To Link With MemoBox column type, 
    /// row height does not grow automatically when size is grown
    /// </summary>
    public class LANRERIAGridViewMemoExBoxColumn : RepositoryItemMemoExEdit
    {
    }

    /// <summary>
    /// Decimal column provides support for currency, quantity and other numerical data
    /// 
    /// Allow dynamic format if the DependentFormatColumnName is set on the column or on the custom column text event
    /// </summary>
    public class LANRERIAGridViewDecimalColumn : RepositoryItemCalcEdit
    {
        /// <summary>
        /// Defines supporting types of numeric values
        /// </summary>
        [DoNotObfuscateType]
        [DoNotObfuscate]
        public enum SubColumnType
        {
            /// <summary>
            /// Values are fixed explicitly, so stored or serialized subtypes keep their meaning if
            /// the members are reordered.
            /// </summary>
            None = 0,
            BaseCurrency = 1,
            DocCurrency = 2,
            Quantity = 3,
            Numeric = 4,
        }

        /// <summary>
        /// Contains addtional column properties
        /// </summary>
        public class DecimalColumnDetail : LANRERIAGridViewColumnDetail
        {
            //Event fired if one of the properties change
            public delegate void ColumnFomattingChanged(object sender);
            public event ColumnFomattingChanged ColumnFomattingChangedEvent;


            private int m_DecimalDigit;
            public int DecimalDigit
            {
                get { return m_DecimalDigit; }
                set
                {
                    m_DecimalDigit = value;
                    // Fires on every assignment, even when the value does not change, so each set
                    // reformats any item that is listening.
                    if (ColumnFomattingChangedEvent != null)
                        ColumnFomattingChangedEvent(this);
                }
            }

            #region Numeric Formatting

            private SubColumnType m_SubColumnType = SubColumnType.None;
            public SubColumnType SubType
            {
                get { return m_SubColumnType; }
                set
                {
                    m_SubColumnType = value;
                    if (ColumnFomattingChangedEvent != null)
                        ColumnFomattingChangedEvent(this);
                }
            }

            //Table where the definition has to be taken from like Currency2Unit, etc.
            private Guid m_CurrencyISID = LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.BaseCurrencyISID;
            public Guid CurrencyISID
            {
                get { return m_CurrencyISID; }
                set
                {
                    m_CurrencyISID = value;
                    if (ColumnFomattingChangedEvent != null)
                        ColumnFomattingChangedEvent(this);
                }
            }

            public string DependentFormatColumnName = String.Empty;

            #endregion
        }

        /// <summary>
        /// Custom column properties
        /// </summary>
        private DecimalColumnDetail m_ColumnDetail;
        public DecimalColumnDetail ColumnDetail
        {
            get { return m_ColumnDetail; }
            set
            {
                // Detach from the old detail before replacing it, so a detail that is no longer
                // assigned cannot keep reformatting this item.
                if (m_ColumnDetail != null)
                    m_ColumnDetail.ColumnFomattingChangedEvent -= ColumnDetail_ColumnFomattingChangedEvent;

                m_ColumnDetail = value;
                // Runs even when value is null. SetColumnFormating then does nothing, and the
                // formats already set stay in place.
                SetColumnFormating();
                if (m_ColumnDetail != null)
                    m_ColumnDetail.ColumnFomattingChangedEvent += ColumnDetail_ColumnFomattingChangedEvent;


            }
        }
        private void ColumnDetail_ColumnFomattingChangedEvent(object sender)
        {
            SetColumnFormating();
        }
        private void SetColumnFormating()
        {
            if (ColumnDetail != null)
            {
                // Only the two currency subtypes take their format from the currency table.
                // Quantity and None leave the display and edit formats untouched here.
                if (ColumnDetail.SubType == SubColumnType.BaseCurrency || ColumnDetail.SubType == SubColumnType.DocCurrency)
                {

                    Guid QuestCurrency = Guid.Empty;

                    // BaseCurrency always uses the base currency ISID, and CurrencyISID is
                    // ignored. Only DocCurrency reads the column's own CurrencyISID.
                    if (ColumnDetail.SubType == SubColumnType.BaseCurrency)
                        QuestCurrency = LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.BaseCurrencyISID;
                    else
                        QuestCurrency = ColumnDetail.CurrencyISID;


                    LANRERIACurrencyFormatInfo fci = null;
                    // An empty ISID, or one not found in CurrencyFormatsDefinition, falls back to
                    // the default currency format, so fci is never null below.
                    if (Guid.Empty == QuestCurrency || !(LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.CurrencyFormatsDefinition.ContainsKey(QuestCurrency)))
                        fci = LANRERIACurrencyFormatInfo.DefaultCurrencyFormatInfo();
                    else
                        fci = LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.CurrencyFormatsDefinition[QuestCurrency];

                    this.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                    // Display uses "C" with the currency's own format provider, so the symbol and
                    // separators follow that currency. Editing uses plain "N" with the same digit
                    // count. For example, 2 currency decimal digits give "N2" for both the edit
                    // format and the mask.
                    this.DisplayFormat.FormatString = "C";
                    this.DisplayFormat.Format = fci.CurrencyFormatInfo;

                    this.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    this.EditFormat.FormatString = "N" + fci.CurrencyFormatInfo.CurrencyDecimalDigits;

                    this.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                    this.Mask.EditMask = "N" + fci.CurrencyFormatInfo.CurrencyDecimalDigits;

                }
                else if (ColumnDetail.SubType == SubColumnType.Numeric)
                {
                    this.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                    // DecimalDigit becomes the precision. A value of 3 gives "N3", which shows
                    // 1234.5 as 1,234.500 under a culture with comma grouping.
                    this.DisplayFormat.FormatString = "N" + ColumnDetail.DecimalDigit;

                    // Only the format string is changed here. EditFormat.FormatType keeps whatever
                    // value it already had.
                    this.EditFormat.FormatString = "N" + ColumnDetail.DecimalDigit;

                    this.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                    this.Mask.EditMask = "N" + ColumnDetail.DecimalDigit;
                }
            }
        }

        internal const string EditorName = "LANRERIAGridViewCalcEdit";

        static LANRERIAGridViewDecimalColumn()
        {
            LANRERIAGridViewDecimalColumn.Register();
        }

        public LANRERIAGridViewDecimalColumn()
        {

        }

        public static void Register()
        {
            // Registers the calc editor under EditorName. LANRERIAGridViewCalcEdit.EditorTypeName
            // must return the same string so the grid pairs the two classes.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(LANRERIAGridViewDecimalColumn.EditorName,
                typeof(LANRERIAGridViewCalcEdit), typeof(LANRERIAGridViewDecimalColumn), typeof(DevExpress.XtraEditors.ViewInfo.CalcEditViewInfo),
                 new DevExpress.XtraEditors.Drawing.ButtonEditPainter(), true, null));
        }



        public override string EditorTypeName
        {
            get { return LANRERIAGridViewDecimalColumn.EditorName; }
        }


        /// <summary>
        /// Called on the grids custom column EDIT event to apply currently set formating to the cell
        /// </summary>
        /// <param name="e"></param>
        /// <param name="rowItemTag"></param>
        public void ApplyCustomFormatToCell(CustomColumnDisplayTextEventArgs e, LANRERIAGridRowTagItem rowItemTag)
        {
            // With no detail, the grid's own display text is left as is.
            if (this.ColumnDetail == null)
                return;

            switch (ColumnDetail.SubType)
            {
                case SubColumnType.DocCurrency:

                    // Every link is checked first: the dependent column name, the row tag, that
                    // column's value, and the cell value. If any of them is missing, the cell
                    // keeps the text formatted by DisplayFormat.
                    if (!String.IsNullOrWhiteSpace(ColumnDetail.DependentFormatColumnName) && 
                        rowItemTag != null && 
                        rowItemTag[ColumnDetail.DependentFormatColumnName] != null && 
                        e != null && 
                        e.Value != null)
                    {                        
                        // The dependent column holds the currency ISID for this row, so each row
                        // can show a different currency.
                        Guid dependentCurr = LANRERIAConvert.ToGuid(rowItemTag[ColumnDetail.DependentFormatColumnName]);
                        e.DisplayText = LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.GetFormatedCurrency(LANRERIAConvert.ToDouble(e.Value), dependentCurr, false, false, false, true);
                    }
                    break;
                // Quantity is handled exactly like Numeric: its precision comes from the row's
                // unit.
                case SubColumnType.Quantity:
                    //fall through
                case SubColumnType.Numeric:
                    if (!String.IsNullOrWhiteSpace(ColumnDetail.DependentFormatColumnName) && 
                        rowItemTag != null && 
                        rowItemTag[ColumnDetail.DependentFormatColumnName] != null && 
                        e != null && 
                        e.Value != null)
                    {
                        Guid dependentUnit = LANRERIAConvert.ToGuid(rowItemTag[ColumnDetail.DependentFormatColumnName]);
                        // An unknown unit leaves the display text unchanged rather than guessing a
                        // precision.
                        if (!LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.UnitFormatDefinition.ContainsKey(dependentUnit))
                            return;

                        // The unit's NumberDecimalDigits decides the precision. A unit with 0
                        // digits shows 12.7 rounded to a whole number.
                        e.DisplayText = LANRERIAConvert.GetFormatedNumeric(LANRERIAConvert.ToDouble(e.Value), LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.UnitFormatDefinition[dependentUnit].NumberDecimalDigits);
                    }
                    break;
            }
        }

    }
    public class LANRERIAGridViewCalcEdit : CalcEdit
    {
        static LANRERIAGridViewCalcEdit()
        {
            LANRERIAGridViewDecimalColumn.Register();
        }

        public LANRERIAGridViewCalcEdit() : base()
        { }

        public override string EditorTypeName
        {
            get { return LANRERIAGridViewDecimalColumn.EditorName; }
        }


    }

    /// <summary>
    /// Use to show any type of combobox cells
    /// </summary>
    public class LANRERIAGridViewComboBoxColumn : RepositoryItemComboBox
    {
        /// <summary>
        /// Default Constructor For the Combobox
        /// </summary>
        public LANRERIAGridViewComboBoxColumn()
            : base()
        {
            // Items can only be picked from the list. Typing free text into the cell is not
            // possible.
            this.TextEditStyle = TextEditStyles.HideTextEditor;
        }
    }
    /// <summary>
    /// Use to show any type of Check edit cells
    /// </summary>
    public class LANRERIAGridViewCheckBoxColumn : RepositoryItemCheckEdit
    {
        /// <summary>
        /// Default Constructor 
        /// </summary>
        public LANRERIAGridViewCheckBoxColumn()
            : base()
        {
            // Cells are compared against the integers 1 and 0, so the bound column is expected to
            // hold those values rather than booleans.
            this.ValueChecked = 1;
            this.ValueUnchecked = 0;
        }
    }

    /// <summary>
    /// Use to show any kind of popupdate cell.
    /// </summary>
    public class LANRERIAGridViewDateColumn : RepositoryItemDateEdit
    {
        /// <summary>
        /// Contains addtional date column properties
        /// </summary>
        public class DateColumnDetail : LANRERIAGridViewColumnDetail
        {
            //Event fired if one of the properties change
            public delegate void ColumnFomattingChanged(object sender);
            public event ColumnFomattingChanged ColumnFomattingChangedEvent;

            private LANRERIADateTimeType m_DateType = LANRERIADateTimeType.DayMonthYearLong;
            public LANRERIADateTimeType DateType
            {
                get { return m_DateType; }
                set
                {
                    m_DateType = value;

                    if (ColumnFomattingChangedEvent != null)
                        ColumnFomattingChangedEvent(this);
                }
            }

            private LANRERIADateMaskSeperator m_DateSeperator = LANRERIADateMaskSeperator.Slash;
            public LANRERIADateMaskSeperator DateSeperator
            {
                get { return m_DateSeperator; }
                set
                {
                    m_DateSeperator = value;
                    if (ColumnFomattingChangedEvent != null)
                        ColumnFomattingChangedEvent(this);
                }
            }
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public LANRERIAGridViewDateColumn()
        {
            // Cells holding DBMinimumDate are treated as the null date, so that value shows as
            // empty instead of a real date.
            this.NullDate = LANRERIAConvert.DBMinimumDate;
            // Export writes the underlying value, not the formatted text, so exported cells stay
            // dates.
            this.ExportMode = ExportMode.Value;
        }

        /// <summary>
        /// Custom column properties
        /// </summary>
        private DateColumnDetail m_ColumnDetail;
        public DateColumnDetail ColumnDetail
        {
            get { return m_ColumnDetail; }
            set
            {
                // Unsubscribe before swapping, so the previous detail stops driving this item's
                // format.
                if (m_ColumnDetail != null)
                    m_ColumnDetail.ColumnFomattingChangedEvent -= ColumnDetail_ColumnFomattingChangedEvent;

                m_ColumnDetail = value;
                // Clearing the detail keeps the last applied format and subscribes to nothing.
                if (value == null)
                    return;

                SetColumnFormating();
                m_ColumnDetail.ColumnFomattingChangedEvent += ColumnDetail_ColumnFomattingChangedEvent;
            }
        }
        private void ColumnDetail_ColumnFomattingChangedEvent(object sender)
        {
            SetColumnFormating();
        }
        private void SetColumnFormating()
        {
            if (ColumnDetail != null)
            {
                //Use default date 
                this.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;

                // Slash is the default when DateSeperator holds a value not listed below.
                char dateChar = '/';
                switch (ColumnDetail.DateSeperator)
                {
                    case LANRERIADateMaskSeperator.Dot:
                        dateChar = '.';
                        break;
                    case LANRERIADateMaskSeperator.Slash:
                        dateChar = '/';
                        break;
                    case LANRERIADateMaskSeperator.Dash:
                        dateChar = '-';
                        break;
                }

                // For example, DayMonthYear with Dot gives "dd.MM.yy", and MonthDayYear with Dash
                // gives "MM-dd-yyyy". Any other DateType keeps the previous FormatString, but
                // FormatType is still set to DateTime.
                switch (ColumnDetail.DateType)
                {
                    case LANRERIADateTimeType.DayMonthYear:
                        this.DisplayFormat.FormatString = "dd" + dateChar.ToString() + "MM" + dateChar.ToString() + "yy";
                        break;
                    case LANRERIADateTimeType.DayMonthYearLong:
                        this.DisplayFormat.FormatString = "dd" + dateChar.ToString() + "MM" + dateChar.ToString() + "yyyy";
                        break;
                    case LANRERIADateTimeType.MonthDayYear:
                        this.DisplayFormat.FormatString = "MM" + dateChar.ToString() + "dd" + dateChar.ToString() + "yyyy";
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Use to show any kind of time cell.
    /// </summary>
    public class LANRERIAGridViewTimeColumn : RepositoryItemTimeEdit
    {
        /// <summary>
        /// Contains addtional time column properties
        /// </summary>
        public class TimeColumnDetail : LANRERIAGridViewColumnDetail
        {
            //Event fired if one of the properties change
            public delegate void ColumnFomattingChanged(object sender);
            public event ColumnFomattingChanged ColumnFomattingChangedEvent;

            private LANRERIADateTimeType m_TimeType = LANRERIADateTimeType.HoursAndMinunesAMPM;
            public LANRERIADateTimeType TimeType
            {
                get { return m_TimeType; }
                set
                {
                    m_TimeType = value;
                    //Only time values integer
                    if (value != LANRERIADateTimeType.HoursAndMinunesAMPM && value != LANRERIADateTimeType.HoursAndMinunes24)
                        m_TimeType = LANRERIADateTimeType.HoursAndMinunesAMPM;

                    if (ColumnFomattingChangedEvent != null)
                        ColumnFomattingChangedEvent(this);
                }
            }

            /// <summary>
            /// The time popup needs to know what date to use within the popup.
            /// You can set a column name to use or a fixed date. Otherwise the current date is used.
            /// </summary>
            public LANRERIADefaultDateInTimeMode DefaultDateMode { get; set; }

            /// <summary>
            /// Set a columnname that must be in the same grid as linked date column for the current row
            /// </summary>
            public String DateColumnName { get; set; }

            /// <summary>
            /// Used only when DefaultDateMode selects a fixed date, as described above.
            /// </summary>
            public DateTime FixedDate;
            public LANRERIADate DateControl { get; set; }
        }

        /// <summary>
        /// Custom column properties
        /// </summary>
        private TimeColumnDetail m_ColumnDetail;
        public TimeColumnDetail ColumnDetail
        {
            get { return m_ColumnDetail; }
            set
            {
                if (m_ColumnDetail != null)
                    m_ColumnDetail.ColumnFomattingChangedEvent -= ColumnDetail_ColumnFomattingChangedEvent;

                m_ColumnDetail = value;
                if (value == null)
                    return;

                SetColumnFormating();
                m_ColumnDetail.ColumnFomattingChangedEvent += ColumnDetail_ColumnFomattingChangedEvent;
            }
        }
        private void ColumnDetail_ColumnFomattingChangedEvent(object sender)
        {
            SetColumnFormating();
        }
        private void SetColumnFormating()
        {
            if (ColumnDetail != null)
            {
                //Use default date 
                this.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;

                // "HH:mm" is the 24-hour clock. "hh:mm tt" is the 12-hour clock with an AM/PM
                // designator, so 14:05 shows as 02:05 PM.
                switch (ColumnDetail.TimeType)
                {
                    case LANRERIADateTimeType.HoursAndMinunes24:
                        this.DisplayFormat.FormatString = "HH:mm";
                        break;
                    case LANRERIADateTimeType.HoursAndMinunesAMPM:
                        this.DisplayFormat.FormatString = "hh:mm tt";
                        break;
                }
            }
        }
    }



    /// <summary>
    /// Special Column type Control That Allow columns to look like a label with a button
    /// </summary>
    public class LANRERIAGridViewLabelWithButtonColumn : RepositoryItemButtonEdit // Note all columns should be type of repository item
    {
        /// <summary>
        /// Contains addtional label with button detail
        /// </summary>
        public class LabelWithButtonColumnDetail : LANRERIAGridViewColumnDetail
        {
            public bool CallGlobalButtonClickHandler;

            public Image ButtonImage;
            public string ButtonCaption = String.Empty;

            public ButtonPressedEventHandler ButtonClickHandler;



        }

        /// <summary>
        /// Custom column properties
        /// </summary>
        private LabelWithButtonColumnDetail m_ColumnDetail;
        public LabelWithButtonColumnDetail ColumnDetail
        {
            get { return m_ColumnDetail; }
            set
            {
                // Remove the old detail's handler before clearing, so replacing the detail never
                // leaves two handlers attached to ButtonClick.
                if (m_ColumnDetail != null && m_ColumnDetail.ButtonClickHandler != null)
                    ButtonClick -= m_ColumnDetail.ButtonClickHandler;
                // The buttons are cleared on every assignment. After a non-null detail there is
                // exactly one glyph button, and after null there are none.
                Buttons.Clear();
                m_ColumnDetail = value;
                if (value == null)
                    return;

                // The text cannot be edited, so the cell behaves like a label and the button is
                // the only interaction.
                TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                EditorButton btnExtra = new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Glyph);
                btnExtra.Caption = m_ColumnDetail.ButtonCaption;
                btnExtra.Image = m_ColumnDetail.ButtonImage;
                Buttons.Add(btnExtra);
                if (m_ColumnDetail.ButtonClickHandler != null)
                    ButtonClick += m_ColumnDetail.ButtonClickHandler;
            }
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public LANRERIAGridViewLabelWithButtonColumn()
        {
            this.MenuMasterType = 0;
            // Starts with no buttons, so a column without a detail shows plain text with no
            // default ellipsis button.
            this.Buttons.Clear();
        }

        /// <summary>
        /// The DefaultValue attribute matches the constructor's 0, so the designer does not
        /// serialize the default.
        /// </summary>
        [DefaultValue(0)]
        [Browsable(false)]
        public int MenuMasterType { get; set; }
    }

    /// <summary>
    /// Column type that shows a control in a popup container
    /// </summary>
    public class LANRERIAGridViewPopupContainerColumn : RepositoryItemPopupContainerEdit // Note all columns should be type of repository item
    {
        /// <summary>
        /// Contains addtional container column detail
        /// </summary>
        public class PopupContainerColumnDetail : LANRERIAGridViewColumnDetail
        {
            public Type PopupColumnDataType = typeof(String);
            public Control ControlToPopup;
            public Image ButtonImage;
        }

        /// <summary>
        /// Custom column properties
        /// </summary>
        private PopupContainerColumnDetail m_ColumnDetail;
        public PopupContainerColumnDetail ColumnDetail
        {
            get { return m_ColumnDetail; }
            set
            {
                m_ColumnDetail = value;
                if (m_ColumnDetail == null)
                    return;

                // Without an image, the text editor and the default button stay as the base item
                // sets them.
                if (m_ColumnDetail.ButtonImage != null)
                {
                    TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;

                    // This relies on the default button created by the base item, since the
                    // constructor does not clear Buttons. The existing button is changed to a
                    // glyph instead of adding a second one.
                    EditorButton btnExtra = this.Buttons[0];
                    btnExtra.Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
                    btnExtra.Image = m_ColumnDetail.ButtonImage;
                }
            }

        }
        /// <summary>
        /// Default Constructor
        /// </summary>
        public LANRERIAGridViewPopupContainerColumn()
        {
            //Disable more column grid control unwanted features
            this.ShowPopupCloseButton = false;
            this.PopupSizeable = false;
            // Enter closes the popup, the same key the multi combo uses.
            this.CloseUpKey = new KeyShortcut(Keys.Return);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The popup control is disposed together with this repository item. Setting it to
                // null afterwards means later access or a second Dispose finds no control.
                if (this.PopupControl != null && !this.PopupControl.IsDisposed)
                {
                    this.PopupControl.Dispose();
                    this.PopupControl = null;
                }
            }

            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Special Column type Control To Show Images In The Column
    /// </summary>
    public class LANRERIAGridViewImageColumn : RepositoryItemPictureEdit // Note all columns should be type of repository item
    {
        public LANRERIAGridViewImageColumn()
        {
            this.NullText = " ";
            // Stretch fills the cell, and the image's aspect ratio is not kept.
            this.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
        }
    }
}
