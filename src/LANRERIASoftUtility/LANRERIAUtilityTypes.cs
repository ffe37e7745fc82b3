namespace LANRERIASoftUtility
{
    #region Data types

    /// <summary>
    /// The data type a control holds when its value is saved
    /// </summary>
    public enum LANRERIADataType
    {
        None,
        NoDataType,
        NotSelected,
        ABC,
        STR,
        STRING,
        String,
        Text,
        TextData,
        Normal,
        LANRERIA_DATATYPE_CHAR
    }

    /// <summary>
    /// The date and time formats of the date control and of the grid date and time columns
    /// </summary>
    public enum LANRERIADateTimeType
    {
        DayMonthYear,
        DayMonthYearLong,
        MonthDayYear,
        HoursAndMinunesAMPM,
        HoursAndMinunes24,
        MMddyy = DayMonthYear,
        ddMMyyyy = DayMonthYearLong,
        MMddyyyy = MonthDayYear,
        Clk24 = HoursAndMinunesAMPM,
        Clk12 = HoursAndMinunes24
    }

    /// <summary>
    /// The separator between the day, month and year of a date
    /// </summary>
    public enum LANRERIADateMaskSeperator
    {
        SlashMask,
        FullStopMask,
        DashMask,
        Slash = SlashMask,
        Dot = FullStopMask,
        Dash = DashMask
    }

    #endregion

    #region Resources

    /// <summary>
    /// The kind of string asked from the string table
    /// </summary>
    public enum StringType
    {
        Display,
        Message,
        Caption,
        Text
    }

    /// <summary>
    /// The size of an image asked from the resources
    /// </summary>
    public enum LANRERIAImageEnum
    {
        SmallLabelIcon,
        LargeLabelIcon,
        LANRERIA_IMAGE_I16
    }

    /// <summary>
    /// The file types a user can save to
    /// </summary>
    public enum LANRERIAFileTypes
    {
        Excel,
        PDF,
        CSV,
        Image
    }

    /// <summary>
    /// The menus of the application
    /// </summary>
    public enum LANRERIAMenuMaster
    {
        ApplicationMenu
    }

    /// <summary>
    /// The master lists a grid column can look up
    /// </summary>
    public enum LANRERIAMasterListType
    {
    }

    /// <summary>
    /// The document status of a record
    /// </summary>
    public enum LANRERIADocumentStatus
    {
        LANRERIA_DOCSTAT_NORMAL
    }

    #endregion

    #region Reports

    /// <summary>
    /// The summary a chart series shows for each argument
    /// </summary>
    public enum LANRERIASummaryType
    {
        Average,
        Total,
        Max,
        Min,
        Count
    }

    /// <summary>
    /// How a balance figure is shown in a report
    /// </summary>
    public enum LANRERIABalanceFigure
    {
        SignedWithNegativeFiguresWithinBrackets,
        SignedWithNegativeFiguresHavingMinusSign,
        RelativeToType
    }

    /// <summary>
    /// The data type of a report column
    /// </summary>
    public enum LANRERIADataReportColumnDataType
    {
        String,
        Number,
        NumberFC,
        Amount,
        AmountFC,
        Date,
        Time,
        Image
    }

    /// <summary>
    /// The summary of a report column in the footer and in the groups
    /// </summary>
    public enum LANRERIADataReportGroupOperation
    {
        None,
        SumIgnoreRunning,
        Average,
        Count,
        RunningBalance
    }

    /// <summary>
    /// What changed when the running balance is asked again
    /// </summary>
    public enum LANRERIADataReportRunningBalanceCalcMode
    {
        GroupSortChanged,
        SortChanged
    }

    /// <summary>
    /// The report columns the grid fills itself
    /// </summary>
    public enum LANRERIADataReportPredefinedColumns
    {
        Amount,
        AmountFC,
        LANRERIARunningBalance,
        LANRERIARunningBalanceFC
    }

    /// <summary>
    /// The views a report can show
    /// </summary>
    public enum LANRERIADataReportViewClientType
    {
        BandedView,
        GridView,
        CardView,
        LANRERIAAdvanceGridView = BandedView,
        LANRERIABandedGridView = GridView,
        LANRERIACardView = CardView
    }

    /// <summary>
    /// The parameters a program hands to customize the report columns
    /// </summary>
    public enum CustomizingParameters
    {
    }

    #endregion

    /// <summary>
    /// The keys the controls send to move the focus
    /// </summary>
    public static class LANRERIAKeyUtility
    {
        /// <summary>
        /// Moves the focus to the next control
        /// </summary>
        public const string SendTabKey = "{TAB}";

        /// <summary>
        /// Moves the focus to the previous control
        /// </summary>
        public const string SendShiftTabKey = "+{TAB}";
    }
}
