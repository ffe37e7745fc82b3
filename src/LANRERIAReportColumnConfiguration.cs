using System.Collections.Generic;
using LANRERIASoftUtility;

namespace JalroNix
{
    /// <summary>
    /// How a column of a report is shown: caption, band, visibility, data type and summaries
    /// </summary>
    public class LANRERIAReportColumnConfiguration
    {
        #region Constructor

        /// <summary>
        /// Creates a visible string column configuration without band or summaries
        /// </summary>
        public LANRERIAReportColumnConfiguration()
        {
            ColumnName = string.Empty;
            Caption = string.Empty;
            GroupName = string.Empty;
            GroupCaption = string.Empty;
            visible = true;
            DataType = LANRERIADataReportColumnDataType.String;
            SummaryDependentColumn = string.Empty;
            DataTypeDepCol = string.Empty;
            GrandSummaryType = LANRERIADataReportGroupOperation.None;
            GroupSummaryType = LANRERIADataReportGroupOperation.None;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The name of the column in the data set
        /// </summary>
        public string ColumnName { get; set; }

        /// <summary>
        /// The caption of the column; "\n" breaks the line
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// The name of the band the column is shown in; empty for a band of its own
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// The caption of the band; "\n" breaks the line
        /// </summary>
        public string GroupCaption { get; set; }

        /// <summary>
        /// Whether the column is shown
        /// </summary>
        public bool visible { get; set; }

        /// <summary>
        /// The data type of the column, which gives its format
        /// </summary>
        public LANRERIADataReportColumnDataType DataType { get; set; }

        /// <summary>
        /// The number of decimals of a number column
        /// </summary>
        public int DecimalPoints { get; set; }

        /// <summary>
        /// Whether equal cells one under the other are merged
        /// </summary>
        public bool MergeVertical { get; set; }

        /// <summary>
        /// The column whose distinct values the summaries count once, and whose equal values merge cells
        /// </summary>
        public string SummaryDependentColumn { get; set; }

        /// <summary>
        /// The column holding the currency of each row of an AmountFC column
        /// </summary>
        public string DataTypeDepCol { get; set; }

        /// <summary>
        /// Whether an amount is shown with Dr/Cr
        /// </summary>
        public bool ShowDebitCredit { get; set; }

        /// <summary>
        /// The summary of the column in the footer
        /// </summary>
        public LANRERIADataReportGroupOperation GrandSummaryType { get; set; }

        /// <summary>
        /// The summary of the column in each group
        /// </summary>
        public LANRERIADataReportGroupOperation GroupSummaryType { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Gives the captions and band captions of the columns in the texts of the menu's string table
        /// </summary>
        /// <param name="dicColumnConfiguration">The configuration of each column</param>
        /// <param name="menuMaster">The menu the report belongs to</param>
        /// <param name="columnCustomizingParameters">The customizing parameters of the program</param>
        public static void ModifyReportColumnConfigurationForMenuMaster(Dictionary<string, LANRERIAReportColumnConfiguration> dicColumnConfiguration,
            LANRERIAMenuMaster menuMaster, Dictionary<CustomizingParameters, object> columnCustomizingParameters)
        {
            if (dicColumnConfiguration == null)
            {
                return;
            }
            foreach (LANRERIAReportColumnConfiguration config in dicColumnConfiguration.Values)
            {
                config.Caption = LANRERIAResourceUtility.GetStringValue(menuMaster.ToString(), config.Caption, StringType.Caption.ToString());
                config.GroupCaption = LANRERIAResourceUtility.GetStringValue(menuMaster.ToString(), config.GroupCaption, StringType.Caption.ToString());
            }
        }

        #endregion
    }

    /// <summary>
    /// What a custom summary of a report column computes
    /// </summary>
    public class LANRERIAReportCustomSummaryDetail
    {
        /// <summary>
        /// Creates the detail of a custom summary
        /// </summary>
        /// <param name="isGrandSummary">True for the footer summary, false for a group summary</param>
        /// <param name="columnName">The column summed</param>
        /// <param name="summaryDependentColumnName">The column whose distinct values are counted once</param>
        public LANRERIAReportCustomSummaryDetail(bool isGrandSummary, string columnName, string summaryDependentColumnName)
        {
            IsGrandSummary = isGrandSummary;
            ColumnName = columnName;
            SummaryDependentColumnName = summaryDependentColumnName;
        }

        /// <summary>
        /// True for the footer summary, false for a group summary
        /// </summary>
        public bool IsGrandSummary { get; private set; }

        /// <summary>
        /// The column summed
        /// </summary>
        public string ColumnName { get; private set; }

        /// <summary>
        /// The column whose distinct values are counted once
        /// </summary>
        public string SummaryDependentColumnName { get; private set; }
    }
}
