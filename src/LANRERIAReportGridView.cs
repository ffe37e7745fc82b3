/*
 * Drives a DevExpress report grid that shows the first table of a DataSet through one of three
 * registered custom views (advanced banded, banded, card) and formats it from a dictionary of
 * column configurations. GenerateReportLANRERIA runs the whole sequence: pick the main view, reset
 * the views and rehook event handlers, bind the data, create columns, and format them from the
 * configuration. It then either applies the configured visibility or restores a saved layout, and
 * finally applies the group footer mode. The configuration dictionary and the chosen group summary
 * position are shared state. The display-text, custom-summary, cell-merge, grouping and group-row
 * drawing handlers all read them later. Running balances are written into the bound DataRows by
 * CalculateRunningBalance, and the summaries read them back from there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using LANRERIASoftUtility;

namespace JalroNix
{
    /// <summary>
    /// A read-only report grid that also implements IFCAUserControl through the properties in the
    /// interface region. Editors are cancelled on every view, so cells can never be edited. The
    /// three custom views are found in ViewCollection through the cached lookup properties at the
    /// end of the class.
    /// </summary>
    [ToolboxBitmap(typeof(GridControl))]
    public class LANRERIAReportGridView : GridControl, IFCAUserControl
    {
        #region PrivateFields

        /// <summary>
        /// Tallest column header height computed so far, in pixels. It is written only when a
        /// caption needs more room or when the view's height is negative, so a two-line caption
        /// keeps the header tall for the columns formatted after it.
        /// </summary>
        private int m_HeaderRowHeight;
        /// <summary>
        /// Band header counterpart of m_HeaderRowHeight, grown from the GroupCaption line count in
        /// the same way.
        /// </summary>
        private int m_BandRowHeight;
        /// <summary>
        /// Caches for the three custom view instances. They are filled lazily by the private
        /// ...Object properties on first lookup.
        /// </summary>
        private LANRERIAReportAdvBandedGridView m_AdvBandedGridView;
        private LANRERIAReportBandedGridView m_BandedGridView;
        private LANRERIAReportCardView m_CardView;
        private const string LANRERIA_GRID_TABLE = "LANRERIAGridTable";
        private const string ROW_IDENTIFIER_COL_NAME = "LANRERIA_GRID_ROW_IDENTIFIER_COLUMN";
        /// <summary>
        /// Date display format supplied to ResetGridLANRERIA. It is used as the DisplayFormat
        /// string and as the summary mask for Date columns.
        /// </summary>
        private string m_DateMaskFormat = "";
        /// <summary>
        /// Time display format supplied to ResetGridLANRERIA. It is used the same way for Time
        /// columns.
        /// </summary>
        private string m_TimeMaskFormat = "";
        /// <summary>
        /// Chooses the currency negative and positive patterns for Amount columns. It also decides
        /// whether the display-text handler appends "Dr." to non-negative amounts.
        /// </summary>
        private LANRERIABalanceFigure m_BalanceDisplayType;
        /// <summary>
        /// Column configurations keyed by field name. The formatting pass, the display-text,
        /// summary and grouping handlers all look columns up here, so replacing this reference
        /// through SetGridColumnConfiguration changes how every one of them behaves.
        /// </summary>
        private Dictionary<string, LANRERIAReportColumnConfiguration> m_dicColumnConfiguration = new Dictionary<string, LANRERIAReportColumnConfiguration>();
        /// <summary>
        /// Where group summaries are drawn. DisplayInGroupHeader routes group rows through the
        /// custom painting in GridView_CustomDrawGroupRow, while DisplayInGroupFooter attaches
        /// summaries to column footers.
        /// </summary>
        private GroupSummaryDisplayPosition m_GroupSummaryDisplayPosition = GroupSummaryDisplayPosition.DisplayInGroupFooter;
        /// <summary>
        /// Snapshot of the pipe-delimited group column string. CalculateRunningBalance compares the
        /// current grouping against it to skip recalculation when nothing has changed.
        /// </summary>
        private string m_GroupColumnsForRunningBalance = string.Empty;
        /// <summary>
        /// Snapshot of the pipe-delimited sort string, used the same way for the SortChanged mode.
        /// </summary>
        private string m_SortColumnsForRunningBalance = string.Empty;

        #endregion


        #region GridSummaryPosition
        /// <summary>
        /// Specifies the position to display summaries.
        /// </summary>
        public enum GroupSummaryDisplayPosition
        {
            /// <summary>
            /// No summaries are shown in the grouping summary.
            /// </summary>
            None = 0,
            /// <summary>
            /// Specifies that the grouping summaries are shown in the group row.
            /// </summary>
            DisplayInGroupHeader = 1,
            /// <summary>
            /// Specifies that the grouping summaries are shown in the group row when it
            /// is collapsed, and in the group footer when it is expanded.
            /// </summary>
            DisplayInGroupFooter = 2,
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public LANRERIAReportGridView()
        {
            // Only property defaults are set here. Views, columns and handlers are prepared later
            // in OnEndInit and ResetGridLANRERIA.
            ConfigureComponent();
        }

        /// <summary>
        /// Applies the defaults for the interface properties. Setting ControlLabel to null goes
        /// through its setter, which reapplies LANRERIAVisibility to the (absent) label.
        /// </summary>
        private void ConfigureComponent()
        {
            // The backing field already starts true, so the setter leaves base.Visible alone and
            // there is no label to update yet.
            LANRERIAVisibility = true;
            ControlLabel = null;
            // Double buffering keeps the owner-drawn group rows from flickering while the grid
            // repaints.
            this.DoubleBuffered = true;
            SupressSendTabKey = false;
            ControlUniqueName = "";
            DataType = LANRERIADataType.NotSelected;
        }
        #endregion

        #region OverriddenMethod

        /// <summary>
        /// Runs after designer initialization. Only at run time (never in the designer), it unbinds
        /// the data and strips every view of the bands, columns and group summaries the designer
        /// stored, so each report starts from an empty view.
        /// </summary>
        protected override void OnEndInit()
        {
            base.OnEndInit();
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                // ShowingEditor is detached before being attached again below, so each view ends
                // up with exactly one subscription even if initialization repeats.
                foreach (ColumnView view in ViewCollection)
                {
                    view.ShowingEditor -= ColumnView_ShowingEditor;
                }
                // BeginUpdate and EndUpdate bracket the clean-up, so the control redraws once
                // instead of after each cleared collection.
                BeginUpdate();
                // Data is unbound before the columns are cleared, so no columns or bands are left
                // bound to a stale source.
                SetDataSource(null);
                foreach (ColumnView view in ViewCollection)
                {
                    BandedGridView bandedView = view as BandedGridView;
                    if (bandedView != null)
                    {
                        // A zero indent keeps group levels from shifting the band columns to the
                        // right.
                        bandedView.LevelIndent = 0;
                        bandedView.Bands.Clear();
                        bandedView.GroupSummary.Clear();
                        bandedView.OptionsView.ShowFooter = false;
                        bandedView.OptionsMenu.EnableFooterMenu = false;
                        // The group-row painter and the per-row styling are attached only to
                        // banded views. Card views get neither.
                        bandedView.CustomDrawGroupRow += GridView_CustomDrawGroupRow;
                        bandedView.RowCellStyle += tempBandedView_RowCellStyle;
                    }
                    view.Columns.Clear();
                    // Every view gets the handler that cancels editors, which makes all cells
                    // read-only.
                    view.ShowingEditor += ColumnView_ShowingEditor;
                }
                EndUpdate();
            }
        }

        /// <summary>
        /// Shows Conditional Formatting Window For User
        /// </summary>
        public void ShowConditionalExpressionEditor()
        {
            // The editor opens only when the control sits on a LANRERIAForm whose MdiParent is
            // also a LANRERIAForm. Otherwise the call returns without doing anything.
            LANRERIAForm frmParent = this.FindForm() as LANRERIAForm;
            if (frmParent == null)
                return;
            LANRERIAForm frmMdiParent = frmParent.MdiParent as LANRERIAForm;
            if (frmMdiParent == null)
                return;

            LANRERIAExpressionConditionsEditor frmConExpEditor = new LANRERIAExpressionConditionsEditor();
            // The editor is initialized with the current main view, so conditions apply to
            // whichever view is showing.
            frmConExpEditor.Initialize(this.GridView);
            frmConExpEditor.ShowAsDialog(null, frmMdiParent, frmParent);
        }

        /// <summary>
        /// Styles a row from optional columns in its bound DataRow. "LANRERIARowStyle" must exist
        /// for any styling to happen. Its integer is cast to FontStyle flags, for example 1 gives
        /// Bold and 3 gives Bold and Italic.
        /// </summary>
        private void tempBandedView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // The row is read from the main view. Group rows have no DataRow, so they get null and
            // keep the default appearance.
            DataRow dr = GridView.GetDataRow(e.RowHandle);
            if (dr == null || !dr.Table.Columns.Contains("LANRERIARowStyle"))
            {
                return;
            }

            if (dr.Table.Columns.Contains("LANRERIARowStyle"))
            {
                e.Appearance.Font = new Font(e.Appearance.Font, (FontStyle)LANRERIAConvert.ToInt32(dr["LANRERIARowStyle"]));
            }
            // Colors are stored as ARGB integers. For example, -65536 (0xFFFF0000) gives opaque
            // red, and 0 means the default color is kept.
            if (dr.Table.Columns.Contains("LANRERIARowForeColor") &&
                LANRERIAConvert.ToInt32(dr["LANRERIARowForeColor"]) != 0)
            {
                e.Appearance.ForeColor = Color.FromArgb(LANRERIAConvert.ToInt32(dr["LANRERIARowForeColor"]));
            }
            if (dr.Table.Columns.Contains("LANRERIARowBackColor") &&
                LANRERIAConvert.ToInt32(dr["LANRERIARowBackColor"]) != 0)
            {
                e.Appearance.BackColor = Color.FromArgb(LANRERIAConvert.ToInt32(dr["LANRERIARowBackColor"]));
            }
        }

        /// <summary>
        /// Creates the default view.
        /// </summary>
        /// <returns>Returns the BaseView instance.</returns>
        protected override BaseView CreateDefaultView()
        {
            // The advanced banded view is created by its registered name. That is possible only
            // because of the registrators added in RegisterAvailableViewsCore.
            return CreateView(typeof(LANRERIAReportAdvBandedGridView).Name);
        }

        /// <summary>
        /// Registers views available within GridControl.
        /// Called automatically.
        /// </summary>
        /// <param name="collection">A InfoCollection object that stores objects to be registered.</param>
        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            // The base views stay available, and the three custom views are added so CreateView
            // and the designer can create them by name.
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new LANRERIAReportAdvBandedGridViewInfoRegistrator());
            collection.Add(new LANRERIAReportBandedGridViewInfoRegistrator());
            collection.Add(new LANRERIAReportCardViewInfoRegistrator());
        }

        /// <summary>
        /// Cancelling every editor request keeps the report grid read-only, whatever the column
        /// options say.
        /// </summary>
        private void ColumnView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }
        #endregion

        #region PublicMethod

        #region DataSource

        /// <summary>
        /// Binds only the first table, through DataMember. A null DataSet or one without tables
        /// unbinds the grid completely.
        /// </summary>
        public void SetDataSource(DataSet ds)
        {
            if (ds == null || ds.Tables.Count <= 0)
            {
                DataSource = null;
                DataMember = null;
                return;
            }
            DataSource = ds;
            DataMember = ds.Tables[0].TableName;
        }

        #endregion

        #region Banded and Advanced Banded Gridview Methods

        /// <summary>
        /// Recursively collects the DataRows under a group row, descending through nested group
        /// rows. The dictionary works as a set: only the keys matter, a row already present is
        /// skipped, and a handle that is not a group row adds nothing.
        /// </summary>
        public void GetChildRows(BandedGridView gridView, int groupRowHandle, Dictionary<DataRow, int> lstDataRow)
        {
            if (lstDataRow == null)
            {
                lstDataRow = new Dictionary<DataRow, int>();
            }

            if (gridView == null || !gridView.IsGroupRow(groupRowHandle))
            {
                return;
            }

            // Child handles are walked by index, so nested group rows are visited in the order the
            // view shows them.
            int childCount = gridView.GetChildRowCount(groupRowHandle);

            for (int i = 0; i < childCount; i++)
            {
                int childHandle = gridView.GetChildRowHandle(groupRowHandle, i);
                if (gridView.IsGroupRow(childHandle))
                {
                    GetChildRows(gridView, childHandle, lstDataRow);
                }
                else
                {
                    DataRow tempRow = gridView.GetDataRow(childHandle);
                    if (!lstDataRow.ContainsKey(tempRow))
                    {
                        lstDataRow.Add(tempRow, 0);
                    }
                }
            }
        }
        /// <summary>
        /// Function to set display preference of group footer.
        /// </summary>
        /// <param name="displayGroupFooter">Type of display for grid summaries.</param>
        public void SetFooterDisplay(GroupSummaryDisplayPosition displayGroupFooter)
        {
            m_GroupSummaryDisplayPosition = displayGroupFooter;

            foreach (BaseView vwTemp in ViewCollection)
            {
                LANRERIAReportAdvBandedGridView tempAdvView = vwTemp as LANRERIAReportAdvBandedGridView;
                LANRERIAReportBandedGridView tempBandView = vwTemp as LANRERIAReportBandedGridView;
                if (tempAdvView != null)
                {
                    tempAdvView.GroupSummaryDisplayPosition = displayGroupFooter;
                }
                if (tempBandView != null)
                {
                    tempBandView.GroupSummaryDisplayPosition = displayGroupFooter;
                }

                // On banded views, header mode hides group footers and leaves them out of
                // printing. Footer mode shows them for expanded groups and prints them. None
                // leaves the footer mode as it was.
                BandedGridView tempView = vwTemp as BandedGridView;
                if (tempView != null)
                {
                    if (m_GroupSummaryDisplayPosition == GroupSummaryDisplayPosition.DisplayInGroupHeader)
                    {
                        tempView.GroupFooterShowMode = GroupFooterShowMode.Hidden;
                        tempView.OptionsPrint.PrintGroupFooter = false;
                    }
                    else if (m_GroupSummaryDisplayPosition == GroupSummaryDisplayPosition.DisplayInGroupFooter)
                    {
                        tempView.GroupFooterShowMode = GroupFooterShowMode.VisibleIfExpanded;
                        tempView.OptionsPrint.PrintGroupFooter = true;
                    }
                }
            }
        }

        /// <summary>
        /// Function to make all of a grid view columns invisible.
        /// </summary>
        /// <param name="columnView">Grid view whose columns to be hide.</param>
        public void HideAllColumns(ColumnView columnView)
        {
            if (columnView == null)
            {
                return;
            }
            foreach (GridColumn col in columnView.Columns)
            {
                col.Visible = false;
            }
        }

        /// <summary>
        /// Function to set Main View Type for the grid control according to user defined grid view.
        /// <param name="gridViewType"> Type of grid view.</param>
        /// </summary>
        private void SetMainViewType(LANRERIADataReportViewClientType gridViewType)
        {
            switch (gridViewType)
            {
                case LANRERIADataReportViewClientType.LANRERIAAdvanceGridView:
                    if (MainView != AdvanceBandedGridViewObject)
                    {
                        MainView = AdvanceBandedGridViewObject;
                    }
                    break;

                case LANRERIADataReportViewClientType.LANRERIABandedGridView:
                    if (MainView != BandedGridViewObject)
                    {
                        MainView = BandedGridViewObject;
                    }
                    break;

                case LANRERIADataReportViewClientType.LANRERIACardView:
                    if (MainView != CardViewObject)
                    {
                        MainView = CardViewObject;
                    }
                    break;
                default:
                    if (MainView != AdvanceBandedGridViewObject)
                    {
                        MainView = AdvanceBandedGridViewObject;
                    }
                    break;
            }
        }

        /// <summary>
        /// Function to remove all bands which does not contains any column.
        /// </summary>
        /// <param name="gridView">Gridview whose empty bands are to be remove.</param>
        private void RemoveEmptyBands(BandedGridView gridView)
        {
            if (gridView == null)
            {
                return;
            }

            // The loop runs backwards so removing a band does not shift the indexes still to be
            // visited.
            for (int i = gridView.Bands.Count - 1; i >= 0; i--)
            {
                GridBand band = gridView.Bands[i];
                if (band.Columns.Count <= 0 || band.Columns.VisibleColumnCount <= 0)
                {
                    gridView.Bands.Remove(band);
                }
            }
        }


        /// <summary>
        /// Formats column display for an advance banded grid view.
        /// </summary>
        /// <param name="ignoreColumnConfigVisible">To ignore the visibility property set in LANRERIAReportColumnConfiguration</param>
        public void FormatGridColumn(bool ignoreColumnConfigVisible = false)
        {
            // Formats the current main view from the stored configuration. Data and summary
            // updates are locked for the whole pass, so the group summaries are rebuilt and
            // recalculated only once.
            BeginUpdate();
            BandedGridView tempView = GridView as BandedGridView;
            GridView.BeginDataUpdate();

            if (tempView != null)
            {
                tempView.BeginSummaryUpdate();
            }

            FormatGridWithProperties(GridView, m_dicColumnConfiguration, ignoreColumnConfigVisible);

            if (tempView != null)
            {
                // Groups are expanded after formatting, so the rebuilt group summaries and footers
                // are visible straight away.
                tempView.ExpandAllGroups();
                tempView.EndSummaryUpdate();
            }

            GridView.EndDataUpdate();
            EndUpdate();
        }

        /// <summary>
        /// Formats column display for a column view according to user defined properties.
        /// </summary>
        /// <param name="columnView">Column View which is to be formatted.</param>
        /// <param name="dicColumnConfiguration">dictionay of column configuration.</param>
        /// <param name="ignoreColumnConfigVisible">To ignore the visibility property set in LANRERIAReportColumnConfiguration</param>
        private void FormatGridWithProperties(ColumnView columnView,
            Dictionary<string, LANRERIAReportColumnConfiguration> dicColumnConfiguration, bool ignoreColumnConfigVisible = false)
        {
            // Applies each configuration to its column: visibility, caption, band placement, merge
            // mode, display formats, editors, and grand and group summaries. A null dictionary or
            // view leaves everything as it is.
            if (dicColumnConfiguration == null || columnView == null)
            {
                return;
            }
            // First pass: bound columns with no configuration and configured columns marked
            // invisible are hidden. Unbound columns with no configuration, such as the "Actual"
            // columns added below, keep their state.
            foreach (GridColumn Col in columnView.Columns)
            {
                if ((!dicColumnConfiguration.ContainsKey(Col.FieldName) && Col.UnboundType == UnboundColumnType.Bound) ||
                    (dicColumnConfiguration.ContainsKey(Col.FieldName) && !dicColumnConfiguration[Col.FieldName].visible))
                {
                    Col.Visible = false;
                }
            }
            GridBand gridBand = null;
            BandedGridView bandedView = columnView as BandedGridView;
            bool showBands = false;
            if (bandedView != null)
            {
                // Group summaries are cleared and rebuilt from the configuration on every pass, so
                // repeated formatting does not duplicate them.
                bandedView.GroupSummary.Clear();
            }
            // ssr becomes true once an Amount or AmountFC key is met in the dictionary's
            // enumeration order. Amount columns handled from then on get the balance-specific
            // currency patterns.
            bool ssr = false;
            foreach (string columnName in dicColumnConfiguration.Keys)
            {
                
                // Entries are read from m_dicColumnConfiguration. FormatGridColumn passes that
                // same dictionary, so both lookups reach the same entries.
                LANRERIAReportColumnConfiguration tempConfig = m_dicColumnConfiguration[columnName];
                GridColumn tempColumn = null;
                bool isPredefined = false;
                // Keys are matched case-insensitively against the predefined column names, so
                // "amount" counts as Amount.
                foreach (string name in Enum.GetNames(typeof(LANRERIADataReportPredefinedColumns)))
                {
                    if (String.Compare(columnName, name, true) == 0)
                    {
                        if (String.Compare(columnName, LANRERIADataReportPredefinedColumns.Amount.ToString(), true) == 0 ||
                            String.Compare(columnName, LANRERIADataReportPredefinedColumns.AmountFC.ToString(), true) == 0)
                        {
                            ssr = true;
                            // Predefined Amount and AmountFC configurations are changed in place
                            // to RunningBalance for both summaries. Because the object is mutated,
                            // later passes and handlers see the change as well.
                            tempConfig.GrandSummaryType = LANRERIADataReportGroupOperation.RunningBalance;
                            tempConfig.GroupSummaryType = LANRERIADataReportGroupOperation.RunningBalance;
                        }
                        isPredefined = true;
                        break;
                    }
                }
                if (!isPredefined)
                {
                    tempColumn = columnView.Columns[tempConfig.ColumnName];
                }
                else
                {
                    // A predefined column keeps its own field but is renamed to its FieldName.
                    // Display then moves to a companion "<name>Actual" column, for example
                    // "Amount" becomes "AmountActual", which is added as an unbound field if it is
                    // missing.
                    tempColumn = columnView.Columns[tempConfig.ColumnName];
                    if (tempColumn != null)
                    {
                        tempColumn.Name = tempColumn.FieldName;
                    }

                    string actualColumn = tempConfig.ColumnName + "Actual";
                    tempColumn = columnView.Columns[actualColumn];
                    if (tempColumn == null)
                    {
                        tempColumn = columnView.Columns.AddField(actualColumn);
                    }

                    // The unbound type of the companion column follows the configured data type.
                    // Amount and number types become Decimal, Date and Time become DateTime, Image
                    // becomes Object, and anything else becomes String.
                    switch (tempConfig.DataType)
                    {
                        case LANRERIADataReportColumnDataType.AmountFC:
                        case LANRERIADataReportColumnDataType.Amount:
                        case LANRERIADataReportColumnDataType.Number:
                            tempColumn.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
                            break;
                        case LANRERIADataReportColumnDataType.NumberFC:
                            tempColumn.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
                            break;
                        case LANRERIADataReportColumnDataType.Date:
                        case LANRERIADataReportColumnDataType.Time:
                            tempColumn.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
                            break;
                        case LANRERIADataReportColumnDataType.Image:
                            tempColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
                            break;
                        default:
                            tempColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
                            break;
                    }
                }

                if (tempColumn != null)
                {

                    // A column is made visible only when visibility is not ignored. In the
                    // layout-restore path the saved layout decides instead.
                    if (!ignoreColumnConfigVisible && dicColumnConfiguration[columnName].visible)
                    {
                        tempColumn.Visible = true;
                    }
                    // A literal backslash-n in the caption becomes a real line break. The line
                    // count is the number of breaks plus one, so "Net\nAmount" counts as 2.
                    String caption = tempConfig.Caption.Replace("\\n", "\n");
                    int lineCount = Regex.Matches(caption, "\n").Count + 1;
                    if (bandedView != null)
                    {
                        // The suggested height is (font height + 3) times the line count. For
                        // example, a 13-pixel header font and a two-line caption give (13+3)*2 =
                        // 32.
                        int headerSuggestedHeight = (bandedView.Appearance.HeaderPanel.FontHeight + 3) * lineCount;
                        // A negative panel height always takes the suggestion. Otherwise the
                        // stored height only grows, so the tallest caption decides the height of
                        // the whole header.
                        if (bandedView.ColumnPanelRowHeight < 0 ||
                            (headerSuggestedHeight > 0 && m_HeaderRowHeight < headerSuggestedHeight))
                        {
                            m_HeaderRowHeight = headerSuggestedHeight;
                        }
                        bandedView.ColumnPanelRowHeight = m_HeaderRowHeight;
                    }
                    tempColumn.Caption = caption;
                    tempColumn.OptionsColumn.ReadOnly = true;

                    // The configuration is stored in Tag so GridView_CellMerge can find the
                    // summary-dependent column. The Name is set to the FieldName, which
                    // GetGroupColumns, GetSortColumns and GridView_EndGrouping all rely on.
                    tempColumn.Tag = tempConfig;
                    tempColumn.Name = tempColumn.FieldName;

                    if (bandedView != null)
                    {
                        BandedGridColumn bandedColumn = tempColumn as BandedGridColumn;
                        // AutoFillDown stretches the column down to fill the band's vertical
                        // space.
                        bandedColumn.AutoFillDown = true;
                        // Columns with the same GroupName share one band, created the first time
                        // that name is met. Any such column makes showBands true.
                        if (!String.IsNullOrWhiteSpace(tempConfig.GroupName))
                        {
                            showBands = !String.IsNullOrWhiteSpace(tempConfig.GroupName);
                            gridBand = bandedView.Bands[tempConfig.GroupName];
                            if (gridBand == null)
                            {
                                gridBand = new GridBand();
                                gridBand.Name = tempConfig.GroupName;
                                bandedView.Bands.Add(gridBand);
                            }
                        }
                        else
                        {
                            // A column without a GroupName gets a captionless band of its own,
                            // named from the running band count, for example the third band
                            // becomes "LANRERIAGridBand3".
                            gridBand = bandedView.Bands.AddBand("");
                            gridBand.Name = "LANRERIAGridBand" + bandedView.Bands.Count;
                        }

                        String bandCaption = tempConfig.GroupCaption.Replace("\\n", "\n");
                        int bandLineCount = Regex.Matches(bandCaption, "\n").Count + 1;
                        if (bandedView != null)
                        {
                            // Band header height follows the same (font height + 3) times line
                            // count rule as column headers, here using the band panel font and the
                            // GroupCaption.
                            int bandHeaderSuggestedHeight = (bandedView.Appearance.BandPanel.FontHeight + 3) * bandLineCount;
                            if (bandedView.ColumnPanelRowHeight < 0 ||
                                (bandHeaderSuggestedHeight > 0 && m_BandRowHeight < bandHeaderSuggestedHeight))
                            {
                                m_BandRowHeight = bandHeaderSuggestedHeight;
                            }
                            bandedView.BandPanelRowHeight = m_BandRowHeight;
                        }

                        // The GroupCaption is applied even to generated bands.
                        gridBand.Caption = bandCaption;
                        gridBand.Columns.Add(bandedColumn);
                        // GroupName is overwritten with the band's actual name, so
                        // GridView_EndGrouping can later put the column back into a generated
                        // band.
                        tempConfig.GroupName = gridBand.Name;
                    }

                    // The per-column merge flag decides whether adjacent equal cells merge.
                    // GridView_CellMerge can refine this for columns that have a dependent column.
                    if (tempConfig.MergeVertical)
                    {
                        tempColumn.OptionsColumn.AllowMerge = DefaultBoolean.True;
                    }
                    else
                    {
                        tempColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    }

                    // mask and formatInfo carry the chosen format on to the grand and group
                    // summary items built further down.
                    string mask = string.Empty;
                    NumberFormatInfo formatInfo = null;
                    switch (tempConfig.DataType)
                    {
                        // The summary mask "{0:#.000}" always shows three decimals, and the
                        // integer part disappears for values below one, so 0.5 shows as ".500".
                        case LANRERIADataReportColumnDataType.NumberFC:
                            tempColumn.DisplayFormat.FormatType = FormatType.Numeric;
                            tempColumn.DisplayFormat.FormatString = LANRERIAConvert.GetNumericFormat(tempConfig.DecimalPoints);
                            mask = "{0:#.000}";
                            break;
                        case LANRERIADataReportColumnDataType.Date:
                            tempColumn.DisplayFormat.FormatType = FormatType.DateTime;
                            tempColumn.DisplayFormat.FormatString = m_DateMaskFormat;
                            // The date editor exports its display text, so exported files show
                            // dates in m_DateMaskFormat rather than raw DateTime values.
                            RepositoryItemDateEdit tempDateCol = new RepositoryItemDateEdit();
                            tempDateCol.ExportMode = ExportMode.DisplayText;
                            tempDateCol.DisplayFormat.FormatType = FormatType.DateTime;
                            tempDateCol.DisplayFormat.FormatString = m_DateMaskFormat;
                            tempColumn.ColumnEdit = tempDateCol;
                            mask = m_DateMaskFormat;
                            break;
                        case LANRERIADataReportColumnDataType.Time:
                            tempColumn.DisplayFormat.FormatType = FormatType.DateTime;
                            tempColumn.DisplayFormat.FormatString = m_TimeMaskFormat;
                            mask = m_TimeMaskFormat;
                            break;
                        case LANRERIADataReportColumnDataType.AmountFC:
                        case LANRERIADataReportColumnDataType.Amount:
                            {
                                if (LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.BaseCurrencyISID == Guid.Empty)
                                {
                                    break;
                                }
                                LANRERIACurrencyFormatInfo tempCurrencyInfo =
                                    LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.CurrencyFormatsDefinition[LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.BaseCurrencyISID];
                                // The base currency NumberFormatInfo is cloned, so changing the
                                // symbol or patterns here does not touch the shared definition.
                                // AmountFC blanks the symbol because its display text is produced
                                // per row currency.
                                NumberFormatInfo info = (NumberFormatInfo)tempCurrencyInfo.CurrencyFormatInfo.Clone();
                                if (tempConfig.DataType == LANRERIADataReportColumnDataType.AmountFC)
                                {
                                    info.CurrencySymbol = "";
                                }
                                // The Custom format type with "C" lets the attached
                                // NumberFormatInfo supply the symbol, decimals and sign patterns.
                                tempColumn.DisplayFormat.FormatType = FormatType.Custom;
                                tempColumn.DisplayFormat.FormatString = "C";
                                if (ssr)
                                {
                                    // Pattern 0 brackets negatives, as in "($n)", and pattern 1
                                    // prefixes a minus, as in "-$n". RelativeToType uses "$ n" for
                                    // positives and "$n-" for negatives with "Cr." as the sign.
                                    // For example, -500 shows as "$500Cr.", and the display-text
                                    // handler adds "Dr." to non-negative values.
                                    switch (m_BalanceDisplayType)
                                    {
                                        case LANRERIABalanceFigure.SignedWithNegativeFiguresWithinBrackets:
                                            info.CurrencyNegativePattern = 0;
                                            break;
                                        case LANRERIABalanceFigure.SignedWithNegativeFiguresHavingMinusSign:
                                            info.CurrencyNegativePattern = 1;
                                            break;
                                        case LANRERIABalanceFigure.RelativeToType:
                                            info.CurrencyNegativePattern = 3;
                                            info.CurrencyPositivePattern = 2;
                                            info.NegativeSign = "Cr.";
                                            break;
                                    }
                                }
                                // The column and the summaries each get a separate clone, so
                                // changing one format does not alter the other.
                                tempColumn.DisplayFormat.Format = (NumberFormatInfo)info.Clone();
                                mask = "{0:C}";
                                formatInfo = (NumberFormatInfo)info.Clone();
                                break;
                            }
                        case LANRERIADataReportColumnDataType.String:
                            // String columns get a word-wrapping memo editor. The advanced view
                            // uses a fixed 60-pixel row height, while the banded view grows rows
                            // to fit the text.
                            RepositoryItemMemoEdit tempColumnMemoEdit = new RepositoryItemMemoEdit();
                            tempColumnMemoEdit.WordWrap = true;
                            tempColumn.ColumnEdit = tempColumnMemoEdit;
                            if (columnView == AdvanceBandedGridViewObject)
                            {
                                AdvanceBandedGridViewObject.RowHeight = 60;
                            }
                            else if (columnView == BandedGridViewObject)
                            {
                                BandedGridViewObject.OptionsView.RowAutoHeight = true;
                            }
                            break;
                        case LANRERIADataReportColumnDataType.Image:
                            // Image columns are stretched into a fixed 60-pixel-wide cell, and
                            // banded rows become 60 pixels high. Blank NullText keeps empty images
                            // from showing placeholder text.
                            RepositoryItemPictureEdit tempColumnEdit = new RepositoryItemPictureEdit();
                            tempColumnEdit.NullText = " ";
                            if (bandedView != null)
                            {
                                bandedView.RowHeight = 60;
                            }
                            tempColumn.OptionsColumn.FixedWidth = true;
                            tempColumn.Width = 60;
                            tempColumnEdit.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
                            tempColumn.ColumnEdit = tempColumnEdit;
                            break;
                    }
                    bool isParamDependent;
                    LANRERIAReportCustomSummaryDetail extraInfoSummary;
                    // Grand footer summaries apply only to numeric and amount types. A configured
                    // SummaryDependentColumn turns Average, SumIgnoreRunning and Count into Custom
                    // summaries, because their rows must be deduplicated. RunningBalance is always
                    // Custom.
                    switch (tempConfig.DataType)
                    {
                        case LANRERIADataReportColumnDataType.NumberFC:
                        case LANRERIADataReportColumnDataType.AmountFC:
                        case LANRERIADataReportColumnDataType.Amount:
                        case LANRERIADataReportColumnDataType.Number:
                            isParamDependent = !String.IsNullOrWhiteSpace(tempConfig.SummaryDependentColumn) ? true : false;
                            extraInfoSummary = new LANRERIAReportCustomSummaryDetail(true, tempConfig.ColumnName, tempConfig.SummaryDependentColumn);
                            switch (tempConfig.GrandSummaryType)
                            {
                                case LANRERIADataReportGroupOperation.Average:
                                    tempColumn.SummaryItem.SummaryType = isParamDependent ? DevExpress.Data.SummaryItemType.Custom : DevExpress.Data.SummaryItemType.Average;
                                    break;
                                case LANRERIADataReportGroupOperation.SumIgnoreRunning:
                                    tempColumn.SummaryItem.SummaryType = isParamDependent ? DevExpress.Data.SummaryItemType.Custom : DevExpress.Data.SummaryItemType.Sum;
                                    break;
                                case LANRERIADataReportGroupOperation.Count:
                                    tempColumn.SummaryItem.SummaryType = isParamDependent ? DevExpress.Data.SummaryItemType.Custom : DevExpress.Data.SummaryItemType.Count;
                                    break;
                                case LANRERIADataReportGroupOperation.RunningBalance:
                                    tempColumn.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
                                    break;
                            }
                            // The Tag is what GridView_CustomSummaryCalculate reads. A None
                            // summary gets no Tag and does not switch on the footer.
                            if (tempConfig.GrandSummaryType != LANRERIADataReportGroupOperation.None)
                            {
                                tempColumn.SummaryItem.Tag = extraInfoSummary;
                                tempColumn.SummaryItem.DisplayFormat = mask;
                                tempColumn.SummaryItem.Format = formatInfo;
                                if (bandedView != null)
                                {
                                    bandedView.OptionsView.ShowFooter = true;
                                }
                            }
                            break;
                    }
                    // Group summaries follow the same type rules. Their Tag has IsGrandSummary set
                    // to false, which tells the custom handler to read the group's child rows.
                    switch (tempConfig.DataType)
                    {
                        case LANRERIADataReportColumnDataType.NumberFC:
                        case LANRERIADataReportColumnDataType.AmountFC:
                        case LANRERIADataReportColumnDataType.Amount:
                        case LANRERIADataReportColumnDataType.Number:
                            GridGroupSummaryItem tempGroupSummary = null;
                            DevExpress.Data.SummaryItemType tempType = DevExpress.Data.SummaryItemType.None;
                            isParamDependent = !String.IsNullOrWhiteSpace(tempConfig.SummaryDependentColumn) ? true : false;
                            extraInfoSummary = new LANRERIAReportCustomSummaryDetail(false, tempConfig.ColumnName, tempConfig.SummaryDependentColumn);
                            switch (tempConfig.GroupSummaryType)
                            {
                                case LANRERIADataReportGroupOperation.Average:
                                    tempType = isParamDependent ? DevExpress.Data.SummaryItemType.Custom : DevExpress.Data.SummaryItemType.Average;
                                    break;
                                case LANRERIADataReportGroupOperation.SumIgnoreRunning:
                                    tempType = isParamDependent ? DevExpress.Data.SummaryItemType.Custom : DevExpress.Data.SummaryItemType.Sum;
                                    break;
                                case LANRERIADataReportGroupOperation.Count:
                                    tempType = isParamDependent ? DevExpress.Data.SummaryItemType.Custom : DevExpress.Data.SummaryItemType.Count;
                                    break;
                                case LANRERIADataReportGroupOperation.RunningBalance:
                                    tempType = DevExpress.Data.SummaryItemType.Custom;
                                    break;
                            }
                            if (tempType != DevExpress.Data.SummaryItemType.None && bandedView != null)
                            {
                                tempGroupSummary = bandedView.GroupSummary.Add(tempType, tempConfig.ColumnName);
                                tempGroupSummary.Tag = extraInfoSummary;
                                tempGroupSummary.DisplayFormat = mask;
                                tempGroupSummary.Format = formatInfo;
                                // In footer mode the summary is shown under its column in the
                                // group footer. Otherwise it stays with the group row, where
                                // GridView_CustomDrawGroupRow paints it.
                                if (m_GroupSummaryDisplayPosition == GroupSummaryDisplayPosition.DisplayInGroupFooter)
                                {
                                    tempGroupSummary.ShowInGroupColumnFooter = tempColumn;
                                }
                            }
                            break;
                    }
                }
            }

            // Bands are shown only when some column had a GroupName. Otherwise the captionless
            // per-column bands stay hidden.
            if (bandedView != null)
            {
                bandedView.OptionsView.ShowBands = showBands;
            }
        }

        #endregion


        /// <summary>
        /// Function to generate report.
        /// </summary>
        /// <param name="menuMaster">Relevant Menu Master to extract</param>
        /// <param name="mainViewType">Enum type to display main grid view.</param>
        /// <param name="dicColumnConfiguration">Dictionay of column configuration.</param>
        /// <param name="dataSet">Dataset whose column and rows are to be shown in grid.</param>
        /// <param name="balanceDisplayType">Type of balance figure representation.</param>
        /// <param name="dateMaskFormat">Standard date Format</param>
        /// <param name="timeMaskFormat">Standard time Format</param>
        /// <param name="gridLayoutStream">Memory stream containing grid configuration.</param>
        /// <param name="columnCustomizingParameters">Parameter Lists for Column Customizing</param>
        public void GenerateReportLANRERIA(LANRERIAMenuMaster menuMaster, LANRERIADataReportViewClientType mainViewType, DataSet dataSet,
            Dictionary<string, LANRERIAReportColumnConfiguration> dicColumnConfiguration,
            LANRERIABalanceFigure balanceDisplayType, string dateMaskFormat, string timeMaskFormat,
            MemoryStream gridLayoutStream, Dictionary<CustomizingParameters, object> columnCustomizingParameters)
        {
            // The main view is chosen before the update lock, so the reset, binding and formatting
            // all act on the view that will be displayed.
            SetMainViewType(mainViewType);
            BeginUpdate();
            MainView.BeginDataUpdate();
            // The reset stores the configuration and formats, clears the columns, and rehooks the
            // handlers. It must run before PopulateColumns, or the new columns would be cleared.
            ResetGridLANRERIA(dicColumnConfiguration, balanceDisplayType, dateMaskFormat, timeMaskFormat);
            // When there is nothing to show, both update locks are released before returning, so
            // the grid is left empty but usable.
            if (dataSet == null || dataSet.Tables.Count <= 0 || m_dicColumnConfiguration == null)
            {
                MainView.EndDataUpdate();
                EndUpdate();
                return;
            }
            SetDataSource(dataSet);
            // Columns are created from the first table. The advanced view turns off auto width and
            // allows cell merging, and GridView_CellMerge then refines the merge decision.
            if (MainView == AdvanceBandedGridViewObject)
            {
                AdvanceBandedGridViewObject.PopulateColumns(dataSet.Tables[0]);
                AdvanceBandedGridViewObject.OptionsView.ColumnAutoWidth = false;
                AdvanceBandedGridViewObject.OptionsView.AllowCellMerge = true;
            }
            else if (MainView == BandedGridViewObject)
            {
                BandedGridViewObject.PopulateColumns(dataSet.Tables[0]);
            }
            else if (MainView == CardViewObject)
            {
                CardViewObject.PopulateColumns(dataSet.Tables[0]);
            }

            // The dictionary passed here is the one ResetGridLANRERIA stored, so the menu-specific
            // changes are seen by the formatting pass that follows.
            LANRERIAReportColumnConfiguration.ModifyReportColumnConfigurationForMenuMaster(dicColumnConfiguration, menuMaster, columnCustomizingParameters);

            // Without a saved layout, the configured visibility is applied and non-card views are
            // best-fitted. With a layout, the configured visibility is ignored and the stored
            // layout decides it.
            if (gridLayoutStream == null)
            {
                FormatGridColumn();
                SetFooterDisplay(m_GroupSummaryDisplayPosition);
                if (MainView != CardViewObject)
                {
                    ((BandedGridView)MainView).BestFitColumns();
                }
                MainView.EndDataUpdate();
                EndUpdate();
            }
            else
            {
                // Formatting runs before the restore so the "Actual" columns and summaries exist
                // for the layout to apply to. The footer mode is applied again afterwards, because
                // the layout may have changed it.
                FormatGridColumn(true);
                LANRERIARestoreLayoutToStream(gridLayoutStream);
                SetFooterDisplay(m_GroupSummaryDisplayPosition);
                MainView.EndDataUpdate();
                EndUpdate();
            }
        }

        /// <summary>
        /// Function to get sort columns of the grid control
        /// </summary>
        /// <returns>A delimited list of sort ids</returns>
        public string GetSortColumns()
        {
            // Builds "Name|Order|" for each sort column in sort order, for example
            // "Date|Ascending|Amount|Descending|". An unsorted view gives an empty string.
            string sortColIds = String.Empty;
            foreach (GridColumnSortInfo sortCol in GridView.SortInfo)
            {
                sortColIds += sortCol.Column.Name + "|" + sortCol.SortOrder.ToString() + "|";
            }
            return sortColIds;
        }

        /// <summary>
        /// Function to get group columns of the grid control
        /// </summary>
        /// <returns>A delimited list of group column ids</returns>
        public string GetGroupColumns()
        {
            // Builds "Name|" for each grouped column in grouping order, for example
            // "Branch|Account|". An ungrouped view gives an empty string.
            string strGroupColIds = String.Empty;
            foreach (GridColumn col in GridView.GroupedColumns)
            {
                strGroupColIds += col.Name + "|";
            }
            return strGroupColIds;
        }

        /// <summary>
        /// Resets the group and sort column ids for running balance. Required to calculate the running balance groupwise
        /// </summary>
        public void ResetGroupAndSortColumnForRunningBalance()
        {
            // Records the current grouping and sorting as the baseline that
            // CalculateRunningBalance compares against.
            m_GroupColumnsForRunningBalance = this.GetGroupColumns();
            m_SortColumnsForRunningBalance = this.GetSortColumns();
        }

        /// <summary>
        /// Recalculate Running Balance Columns
        /// </summary>
        public void CalculateRunningBalance(LANRERIADataReportRunningBalanceCalcMode mode)   
        {
            // GroupSortChanged recalculates only if the group string differs from the snapshot,
            // and SortChanged only if the sort string differs. Any other mode always recalculates
            // and leaves both snapshots as they were.
            if (mode == LANRERIADataReportRunningBalanceCalcMode.GroupSortChanged)
            {
                String strGroupColumns =  GetGroupColumns();
                if (m_GroupColumnsForRunningBalance.CompareTo(strGroupColumns) == 0)
                {
                    return;
                }
                m_GroupColumnsForRunningBalance = strGroupColumns;
            }
            else if (mode == LANRERIADataReportRunningBalanceCalcMode.SortChanged)
            {
                String strSortColumns = GetSortColumns();
                if (m_SortColumnsForRunningBalance.CompareTo(strSortColumns) == 0)
                {
                    return;
                }
                m_SortColumnsForRunningBalance = strSortColumns;
            }

            // ColumnByName returns null for a missing column, and Contains(null) is false, so each
            // flag is true only when that display column exists.
            bool runningBalCol = GridView.Columns.Contains(GridView.Columns.ColumnByName("LANRERIARunningBalanceActual"));
            bool runningBalColAmountFC = GridView.Columns.Contains(GridView.Columns.ColumnByName("LANRERIARunningBalanceFCActual"));
            if (!runningBalColAmountFC && !runningBalCol)
            {
                return;
            }
            BeginUpdate();
            GridView.BeginDataUpdate();
            
            if (runningBalCol)
            {
                // The unbound display columns are pointed at the data columns that receive the
                // recalculated balances below.
                GridView.Columns["LANRERIARunningBalanceActual"].UnboundExpression = "[LANRERIARunningBalance]";
            }
            if (runningBalColAmountFC)
            {
                GridView.Columns["LANRERIARunningBalanceFCActual"].UnboundExpression = "[LANRERIARunningBalanceFC]";
            }
            
            string groupColumns = GetGroupColumns();
            double amt = 0.0;
            double amtFC = 0.0;
            string grpValues = string.Empty;
            // Data rows are walked in the view's current sorted and filtered order, so balances
            // accumulate as displayed. For example, Branch A rows of 100 and 50 get 100 and 150,
            // then a Branch B row of 30 resets the total and gets 30.
            for (int i = 0; i < GridView.DataRowCount; i++)
            {
                var dr = GridView.GetDataRow(i);
                if (dr != null)
                {
                    if (!String.IsNullOrWhiteSpace(groupColumns))
                    {
                        // The split leaves a trailing empty entry, which is skipped. Only group
                        // names that are also DataTable columns contribute to the group key.
                        String[] grpArray = groupColumns.Split("|".ToCharArray());
                        String grpCurValuesString = string.Empty;
                        foreach (string strTemp in grpArray)
                        {
                            if (!string.IsNullOrWhiteSpace(strTemp) && dr.Table.Columns.Contains(strTemp))
                            {
                                grpCurValuesString += LANRERIAConvert.ToString(dr[strTemp]) + "|";
                            }
                        }
                        // A change in the concatenated group values starts a new group and resets
                        // both totals to zero.
                        if (grpCurValuesString != grpValues)
                        {
                            grpValues = grpCurValuesString;
                            amt = 0.0;
                            amtFC = 0.0;
                        }
                    }
                    if (runningBalCol)
                    {
                        // The totals are summed from the "_Actual" data columns and written back
                        // rounded to three decimals. The running sum itself stays unrounded, so
                        // 0.1 + 0.2 is stored as 0.3.
                        amt += LANRERIAConvert.ToDouble(dr["LANRERIARunningBalance_Actual"]);
                        dr["LANRERIARunningBalance"] = Math.Round(amt, 3);
                    }
                    if (runningBalColAmountFC)
                    {
                        amtFC += LANRERIAConvert.ToDouble(dr["LANRERIARunningBalanceFC_Actual"]);
                        dr["LANRERIARunningBalanceFC"] = Math.Round(amtFC, 3);
                    }
                }
            }
           
            GridView.EndDataUpdate();
            EndUpdate();
        }
        /// <summary>
        /// Function to configure grid display from provide memory stream.
        /// </summary>
        /// <param name="gridLayoutStream">Memory stream to configure grid.</param>
        public void LANRERIARestoreLayoutToStream(MemoryStream gridLayoutStream)
        {
            // Restores a saved layout into the main view and then re-applies the summary settings
            // captured before the restore, since the layout can overwrite them. A null stream does
            // nothing.
            if (gridLayoutStream == null)
            {
                return;
            }
            Dictionary<GridColumn, GridSummaryItem> dicSummmaryInit = new Dictionary<GridColumn, GridSummaryItem>();
            Dictionary<string, GridGroupSummaryItem> dicGrpSummary = new Dictionary<string, GridGroupSummaryItem>();

            BandedGridView bandedView = GridView as BandedGridView;
            if (bandedView != null)
            {
                // Group summaries are keyed by field, so a field can have only one here.
                // Dictionary.Add throws on a repeated key.
                foreach (GridGroupSummaryItem grpSummary in bandedView.GroupSummary)
                {
                    dicGrpSummary.Add(grpSummary.FieldName, grpSummary);
                }
            }

            foreach (GridColumn col in GridView.Columns)
            {
                if (col.SummaryItem != null)
                {
                    dicSummmaryInit.Add(col, col.SummaryItem);
                }
            }

            // The card view uses the full layout. Banded views store all options, appearance and
            // data settings, and AddNewColumns keeps columns that the saved stream does not know
            // about.
            OptionsLayoutBase layoutOptions = OptionsLayoutBase.FullLayout;

            if ((MainView == AdvanceBandedGridViewObject || MainView == BandedGridViewObject))
            {
                layoutOptions = new OptionsLayoutGrid { StoreAllOptions = true, StoreAppearance = true, StoreDataSettings = true, StoreVisualOptions = true, Columns = { AddNewColumns = true } };
            }
            MainView.RestoreLayoutFromStream(gridLayoutStream, layoutOptions);
            // The stream is closed here, so callers cannot read it again.
            gridLayoutStream.Close();
            // The summary type, formats and Tag are written back. The Tag must survive because
            // GridView_CustomSummaryCalculate depends on it.
            foreach (GridColumn col in dicSummmaryInit.Keys)
            {
                col.SummaryItem.DisplayFormat = dicSummmaryInit[col].DisplayFormat;
                col.SummaryItem.Format = dicSummmaryInit[col].Format;
                col.SummaryItem.SummaryType = dicSummmaryInit[col].SummaryType;
                col.SummaryItem.Tag = dicSummmaryInit[col].Tag;
            }

            if (bandedView != null)
            {
                // Group summaries are re-added only for columns that still exist. Amount and
                // AmountFC keys are kept when their "Actual" column is visible, for example
                // "Amount" checks "AmountActual". Other keys are kept when their own column is
                // visible.
                bandedView.GroupSummary.Clear();
                foreach (string key in dicGrpSummary.Keys)
                {
                    if (bandedView.Columns[key] != null)
                    {
                        bool isSSRColumn = false;
                        if (String.Compare(key, LANRERIADataReportPredefinedColumns.Amount.ToString(), true) == 0 ||
                            String.Compare(key, LANRERIADataReportPredefinedColumns.AmountFC.ToString(), true) == 0)
                        {
                            isSSRColumn = true;
                        }
                        if (isSSRColumn || bandedView.Columns[key].Visible)
                        {
                            if (!isSSRColumn || bandedView.Columns[key+"Actual"].Visible)
                            {
                                bandedView.GroupSummary.Add(dicGrpSummary[key]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores the balance style, configuration and date and time formats, then unbinds and
        /// clears every view. Handlers are detached from all views first and attached again
        /// afterwards, so each handler is subscribed once.
        /// </summary>
        public void ResetGridLANRERIA(Dictionary<string, LANRERIAReportColumnConfiguration> dicColumnConfiguration
            , LANRERIABalanceFigure balanceDisplayType, string dateMaskFormat, string timeMaskFormat)
        {
            m_BalanceDisplayType = balanceDisplayType;

            SetGridColumnConfiguration(dicColumnConfiguration);
            m_DateMaskFormat = dateMaskFormat;
            m_TimeMaskFormat = timeMaskFormat;

            foreach (ColumnView vwTempView in ViewCollection)
            {
                vwTempView.CustomColumnDisplayText -= ColumnView_CustomColumnDisplayText;
                BandedGridView tempBandView = vwTempView as BandedGridView;
                if (tempBandView != null)
                {
                    tempBandView.CustomSummaryCalculate -= GridView_CustomSummaryCalculate;
                    tempBandView.ColumnPositionChanged -= GridView_ColumnPositionChanged;
                    tempBandView.CellMerge -= GridView_CellMerge;
                    tempBandView.EndGrouping -= GridView_EndGrouping;
                }
            }
            BeginUpdate();
            SetDataSource(null);
            // The stored footer mode is reapplied to every view before the columns are rebuilt.
            SetFooterDisplay(m_GroupSummaryDisplayPosition);
            foreach (ColumnView vwTempView in ViewCollection)
            {
                vwTempView.Columns.Clear();
                BandedGridView tempBandView = vwTempView as BandedGridView;
                if (MainView == vwTempView)
                {
                    // Custom display text is hooked only on the current main view. The other views
                    // keep the default text.
                    vwTempView.CustomColumnDisplayText += ColumnView_CustomColumnDisplayText;
                }
                if (tempBandView != null)
                {
                    // Best fit measures at most 100 rows, which bounds its cost on large reports.
                    tempBandView.BestFitMaxRowCount = 100;
                    tempBandView.Bands.Clear();
                    tempBandView.GroupSummary.Clear();
                    tempBandView.OptionsView.ShowFooter = false;
                    tempBandView.CustomSummaryCalculate += GridView_CustomSummaryCalculate;
                    tempBandView.CellMerge += GridView_CellMerge;
                    tempBandView.ColumnPositionChanged += GridView_ColumnPositionChanged;
                    tempBandView.EndGrouping += GridView_EndGrouping;
                }
            }
            EndUpdate();
        }

        /// <summary>
        /// After a column is dragged, bands left empty are removed from the main view, whichever
        /// view raised the event.
        /// </summary>
        void GridView_ColumnPositionChanged(object sender, EventArgs e)
        {
            BandedGridView view = MainView as BandedGridView;
            if (view == null)
            {
                return;
            }
            view.BeginUpdate();
            RemoveEmptyBands(view);
            view.EndUpdate();
        }
        /// <summary>
        /// Setter function for m_dicColumnConfiguration
        /// </summary>
        /// <param name="dicColumnConfiguration">Dictionary of column configurations.</param>
        public void SetGridColumnConfiguration(Dictionary<string, LANRERIAReportColumnConfiguration> dicColumnConfiguration)
        {
            // Stores the reference without copying it, so later changes to the caller's dictionary
            // affect the formatting and the handlers.
            m_dicColumnConfiguration = dicColumnConfiguration;
        }
        #endregion

        #region InternalEventHandler
        /// <summary>
        /// Handles each column's display text based on user preferences.
        /// </summary>
        private void ColumnView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Formats cell text from the column configuration. Columns that are not configured are
            // handled only if they are the AmountActual or AmountFCActual companions. In
            // RelativeToType mode those get "Dr." appended to non-negative values, paired with the
            // "Cr." sign set during formatting.
            ColumnView gridView = sender as ColumnView;
            LANRERIAReportColumnConfiguration tempConfig = null;
            if (!m_dicColumnConfiguration.ContainsKey(e.Column.FieldName))
            {
                
                // Appending "Actual" to the enum value gives its name, so the comparison matches
                // "AmountActual", ignoring case.
                bool isAmount = string.Compare(e.Column.Name, LANRERIADataReportPredefinedColumns.Amount + "Actual", true) == 0;
                bool isAmountFC = String.Compare(e.Column.Name, LANRERIADataReportPredefinedColumns.AmountFC + "Actual", true) == 0;
                if (isAmount)
                {
                    if (m_dicColumnConfiguration.ContainsKey(LANRERIADataReportPredefinedColumns.Amount.ToString()))
                    {
                        tempConfig = m_dicColumnConfiguration[LANRERIADataReportPredefinedColumns.Amount.ToString()];
                    }
                }
                else if (isAmountFC)
                {
                    if (m_dicColumnConfiguration.ContainsKey(LANRERIADataReportPredefinedColumns.AmountFC.ToString()))
                    {
                        tempConfig = m_dicColumnConfiguration[LANRERIADataReportPredefinedColumns.AmountFC.ToString()];
                    }
                }
                // The Contains check stops "Dr." from being appended twice when the text already
                // has it.
                if (tempConfig != null &&
                    (tempConfig.DataType == LANRERIADataReportColumnDataType.Amount || tempConfig.DataType == LANRERIADataReportColumnDataType.AmountFC) &&
                    m_BalanceDisplayType == LANRERIABalanceFigure.RelativeToType &&
                    LANRERIAConvert.ToDouble(e.Value) >= 0 && !e.DisplayText.Contains("Dr."))
                {
                    e.DisplayText = e.DisplayText + "Dr.";
                }
                return;
            }
            else
            {
                tempConfig = m_dicColumnConfiguration[e.Column.FieldName];
            }

            if (tempConfig != null)
            {
                switch (tempConfig.DataType)
                {
                    case LANRERIADataReportColumnDataType.AmountFC:
                        {
                            // AmountFC rows use the currency whose Guid is in the DataTypeDepCol
                            // cell of the same source row, or the base currency when no such
                            // column is configured. A zero value shows as blank.
                            Guid tempId = LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.BaseCurrencyISID;
                            if (!String.IsNullOrWhiteSpace(tempConfig.DataTypeDepCol))
                            {
                                tempId = LANRERIAConvert.ToGuid(gridView.GetListSourceRowCellValue(e.ListSourceRowIndex, tempConfig.DataTypeDepCol));
                            }
                            if (LANRERIAConvert.ToDouble(e.Value) != 0)
                            {
                                e.DisplayText = LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.GetFormatedCurrency(LANRERIAConvert.ToDouble(e.Value), tempId, false, tempConfig.ShowDebitCredit, false, true);
                            }
                            else
                            {
                                e.DisplayText = "";
                            }
                            break;
                        }
                    case LANRERIADataReportColumnDataType.Amount:
                        {
                            if (LANRERIAConvert.ToDouble(e.Value) != 0)
                            {
                                e.DisplayText = LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.GetFormatedCurrency(LANRERIAConvert.ToDouble(e.Value), LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.BaseCurrencyISID, false, tempConfig.ShowDebitCredit, false, true);
                            }
                            else
                            {
                                e.DisplayText = "";
                            }
                            break;
                        }
                    case LANRERIADataReportColumnDataType.NumberFC:
                    case LANRERIADataReportColumnDataType.Number:
                        {
                            // Zero numbers show as blank cells instead of "0".
                            if (LANRERIAConvert.ToDouble(e.Value) == 0)
                            {
                                e.DisplayText = "";
                            }
                            break;
                        }
                    case LANRERIADataReportColumnDataType.Date:
                    case LANRERIADataReportColumnDataType.Time:
                        {
                            // Dates equal to the database minimum date are shown as blank.
                            if (LANRERIAConvert.ToDateTime(e.Value) == LANRERIAConvert.DBMinimumDate)
                            {
                                e.DisplayText = "";
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Handles the custom summary operation.
        /// </summary>
        private void GridView_CustomSummaryCalculate(object sender, CustomSummaryEventArgs e)
        {
            // Only the Finalize stage does any work, so the total is computed at once from the
            // rows instead of accumulating per row.
            if (e.SummaryProcess == CustomSummaryProcess.Finalize)
            {
                LANRERIAReportCustomSummaryDetail extraInfoSummary = (e.Item as GridSummaryItem).Tag as LANRERIAReportCustomSummaryDetail;
                if (extraInfoSummary == null || !m_dicColumnConfiguration.ContainsKey(extraInfoSummary.ColumnName))
                {
                    return;
                }
                LANRERIAReportColumnConfiguration tempConfig = m_dicColumnConfiguration[extraInfoSummary.ColumnName];
                DataSet ds = (DataSet)DataSource;
                BandedGridView AdvView = sender as BandedGridView;
                Dictionary<System.Data.DataRow, int> dicRows = new Dictionary<System.Data.DataRow, int>();

                // A grand summary reads all filtered and sorted rows. A group summary collects the
                // data rows under its group row through GetChildRows.
                if (extraInfoSummary.IsGrandSummary)
                {
                    foreach (var tempRow in AdvView.DataController.GetAllFilteredAndSortedRows())
                    {
                        dicRows.Add((tempRow as System.Data.DataRowView).Row, 0);
                    }
                }
                else
                {
                    GetChildRows(AdvView, e.GroupRowHandle, dicRows);
                }
                // Running balance summaries are taken from the stored balances rather than summed,
                // because those values are already cumulative.
                if (extraInfoSummary.IsGrandSummary && tempConfig.GrandSummaryType == LANRERIADataReportGroupOperation.RunningBalance)
                {
                    e.TotalValue = CalculateRuningBalanceValue(AdvView, extraInfoSummary.ColumnName);
                    return;
                }
                else if (!extraInfoSummary.IsGrandSummary && tempConfig.GroupSummaryType == LANRERIADataReportGroupOperation.RunningBalance)
                {
                    e.TotalValue = CalculateRuningBalanceValue(AdvView, e.GroupRowHandle, extraInfoSummary.ColumnName);
                    return;
                }
                List<object> lstSummaryDepCols = new List<object>();
                double tempValue = 0;
                // A row counts only if its dependent column value has not been seen yet. For
                // example, with (Inv1, 100), (Inv1, 100) and (Inv2, 50), Sum gives 150, Count
                // gives 2 and Average gives 75.
                foreach (DataRow dr in dicRows.Keys)
                {
                    if (!lstSummaryDepCols.Contains(dr[extraInfoSummary.SummaryDependentColumnName]))
                    {
                        tempValue += LANRERIAConvert.ToDouble(dr[extraInfoSummary.ColumnName]);
                        lstSummaryDepCols.Add(dr[extraInfoSummary.SummaryDependentColumnName]);
                    }
                }

                // When no rows qualify, the total is 0 instead of dividing by zero for Average.
                if (lstSummaryDepCols.Count <= 0)
                {
                    e.TotalValue = 0;
                    return;
                }
                switch (extraInfoSummary.IsGrandSummary ? tempConfig.GrandSummaryType : tempConfig.GroupSummaryType)
                {
                    case LANRERIADataReportGroupOperation.SumIgnoreRunning:
                        e.TotalValue = tempValue;
                        break;
                    case LANRERIADataReportGroupOperation.Average:
                        e.TotalValue = tempValue / lstSummaryDepCols.Count;
                        break;
                    case LANRERIADataReportGroupOperation.Count:
                        e.TotalValue = lstSummaryDepCols.Count;
                        break;
                }
            }
        }

        #region Calculate Running Balance Cols Values

        /// <summary>
        /// Gets a group's balance from its last child data row, since that row holds the cumulative
        /// value. A group with subgroups adds up its subgroup results, so subgroups ending at 150
        /// and 30 give 180.
        /// </summary>
        private double CalculateRuningBalanceValue(BandedGridView bandedView, int rowHandle, string columnName)
        {
            var childCount = bandedView.GetChildRowCount(rowHandle);
            bool haveSubGroup = false;
            double tempAmt = 0;
            if (bandedView.IsGroupRow(rowHandle))
            {
                for (var i = 0; i < childCount; i++)
                {
                    var childHandle = bandedView.GetChildRowHandle(rowHandle, i);
                    if (bandedView.IsGroupRow(childHandle))
                    {
                        tempAmt += CalculateRuningBalanceValue(bandedView, childHandle, columnName);
                        haveSubGroup = true;
                    }
                }
            }
            if (!haveSubGroup)
            {
                tempAmt += LANRERIAConvert.ToDouble(bandedView.GetRowCellValue(bandedView.GetChildRowHandle(rowHandle,childCount-1), bandedView.Columns[columnName]));
            }

            return tempAmt;
        }

        /// <summary>
        /// Without grouping, the grand balance is the value in the last filtered and sorted row, or
        /// 0 when there are no rows. With grouping, it is the sum of the balances of all top-level
        /// groups.
        /// </summary>
        private double CalculateRuningBalanceValue(BandedGridView bandedView, string columnName)
        {
            double total = 0;
            int rowHandle = 0;
            if (bandedView.GroupedColumns == null || bandedView.GroupedColumns.Count <= 0)
            {
                IList viewRows = bandedView.DataController.GetAllFilteredAndSortedRows();
                if (viewRows == null || viewRows.Count <= 0)
                {
                    return total;
                }
                total = LANRERIAConvert.ToDouble((viewRows[viewRows.Count - 1] as DataRowView).Row[columnName]);
                return total;
            }
            
            for (var i = 0; i < bandedView.RowCount; i++)
            {
                // The loop runs over visible row indexes and keeps only level-0 group rows, so
                // nested groups are counted once, through their parents.
                rowHandle = bandedView.GetVisibleRowHandle(i);
                if (bandedView.IsGroupRow(rowHandle) && bandedView.GetRowLevel(rowHandle) == 0)
                {
                    total += CalculateRuningBalanceValue(bandedView, rowHandle, columnName);
                }
            }
            return total;
        }
        #endregion

        /// <summary>
        /// Handles the cell merging.
        /// </summary>
        private void GridView_CellMerge(object sender, CellMergeEventArgs e)
        {
            // Cells merge only when both rows have the same value in the column's
            // SummaryDependentColumn, and a null value never merges. Columns without a dependent
            // column are not handled here, so the grid's default merge rule applies.
            BandedGridView bandedView = sender as BandedGridView;
            if (bandedView == null || e.Column == null)
            {
                return;
            }
            LANRERIAReportColumnConfiguration tempConfig = e.Column.Tag as LANRERIAReportColumnConfiguration;
            if (tempConfig == null || string.IsNullOrWhiteSpace(tempConfig.SummaryDependentColumn))
            {
                return;
            }
            object value1 = bandedView.GetRowCellValue(e.RowHandle1, tempConfig.SummaryDependentColumn);
            object value2 = bandedView.GetRowCellValue(e.RowHandle2, tempConfig.SummaryDependentColumn);
            if (value1 == null || value2 == null)
            {
                e.Merge = false;
                e.Handled = true;
                return;
            }
            if (Object.Equals(value1, value2))
                e.Merge = true;
            else
                e.Merge = false;
            e.Handled = true;
        }

        /// <summary>
        /// Handles the End of Grouping on user/config interaction. Only applicable to banded gridview
        /// </summary>
        private void GridView_EndGrouping(object sender, EventArgs e)
        {
            // After grouping changes, all groups are expanded and grouped columns are detached
            // from their bands. The remaining columns go back to the band named in their
            // configuration, found by column Name, and bands left empty are removed.
            BandedGridView bandedView = sender as BandedGridView;
            if (bandedView == null)
            {
                return;
            }
            bandedView.BeginUpdate();
            bandedView.ExpandAllGroups();
            foreach (BandedGridColumn col in bandedView.Columns)
            {
                if (col.GroupIndex != -1)
                {
                    col.OwnerBand = null;
                    continue;
                }
                if (m_dicColumnConfiguration.ContainsKey(col.Name))
                {
                    LANRERIAReportColumnConfiguration tempConfig = m_dicColumnConfiguration[col.Name];
                    // A column whose configured band no longer exists keeps its current band.
                    if (String.IsNullOrWhiteSpace(tempConfig.GroupName) || bandedView.Bands[tempConfig.GroupName] == null)
                    {
                        continue;
                    }
                    col.OwnerBand = bandedView.Bands[tempConfig.GroupName];
                }
            }
            RemoveEmptyBands(bandedView);
            bandedView.EndUpdate();
            // Listeners are told after the bands are rebuilt. The sender is this control and the
            // event arguments are null.
            if (GridViewGroupingEndLANRERIA != null)
            {
                GridViewGroupingEndLANRERIA(this, null);
            }
        }

        /// <summary>
        /// Signature of the notification raised at the end of GridView_EndGrouping.
        /// </summary>
        public delegate void GridViewGroupingEndLANRERIAEvent(Object sender, EventArgs e);
        public event GridViewGroupingEndLANRERIAEvent GridViewGroupingEndLANRERIA;



        /// <summary>
        /// Handles the custom grouping cell display.
        /// </summary>
        private void GridView_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            // Custom painting is used only in header mode. In any other mode the grid draws group
            // rows itself.
            if (m_GroupSummaryDisplayPosition != GroupSummaryDisplayPosition.DisplayInGroupHeader)
            {
                e.Handled = false;
                return;
            }

            BandedGridView view = sender as BandedGridView;
            GridGroupRowInfo info = e.Info as GridGroupRowInfo;
            // The group text is reduced to the bare value, and the summaries are painted under
            // their columns instead of after the text.
            info.GroupText = info.GroupValueText;
            List<GridSummaryItem> items = ExtractSummaryItems(view);
            if (items.Count != 0)
            {
                // The background and group row are drawn first, then the summary values, and the
                // grid lines last, so the lines stay on top.
                DrawBackGround(e, view);
                DrawSummaryValues(e, view, items);
                DrawGridLines(e, view);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns the group summary items whose type is not None. A null view gives an empty list.
        /// </summary>
        List<GridSummaryItem> ExtractSummaryItems(GridView view)
        {
            List<GridSummaryItem> items = new List<GridSummaryItem>();
            if (view == null)
            {
                return items;
            }
            foreach (GridSummaryItem item in view.GroupSummary)
            {
                GridGroupSummaryItem grItem = item as GridGroupSummaryItem;
                if (grItem != null)
                {
                    if (grItem.SummaryType != DevExpress.Data.SummaryItemType.None)
                    {
                        items.Add(item);
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// Sets the group text to the display text of the grouped column at this row's level, read
        /// from the group's first data row, then paints the background and the group row itself.
        /// </summary>
        void DrawBackGround(RowObjectCustomDrawEventArgs e, GridView view)
        {
            GridGroupRowPainter gridGroupRowPainter = e.Painter as GridGroupRowPainter;
            GridGroupRowInfo gridGroupRowInfo = e.Info as GridGroupRowInfo;
            int level = view.GetRowLevel(e.RowHandle);
            int dataRowHandle = view.GetDataRowHandleByGroupRowHandle(e.RowHandle);
            gridGroupRowInfo.GroupText = string.Format("{0}",
                view.GetRowCellDisplayText(dataRowHandle, view.GroupedColumns[level]));
            e.Appearance.DrawBackground(e.Cache, gridGroupRowInfo.Bounds);
            gridGroupRowPainter.ElementsPainter.GroupRow.DrawObject(gridGroupRowInfo);
        }

        /// <summary>
        /// Draws each summary value right-aligned inside its column. Columns without layout bounds
        /// are skipped, and the whole column width is painted first so no text is left over from
        /// before.
        /// </summary>
        void DrawSummaryValues(RowObjectCustomDrawEventArgs e, GridView view, List<GridSummaryItem> items)
        {
            Hashtable hashtable = view.GetGroupSummaryValues(e.RowHandle);
            foreach (GridGroupSummaryItem item in items)
            {
                Rectangle columnRect = GetColumnBounds(view, item);
                if (columnRect.IsEmpty)
                {
                    continue;
                }
                string summaryText = item.GetDisplayText(hashtable[item], false);
                Rectangle rect = CalcSummaryRect(summaryText, e, view.Columns[item.FieldName]);
                Rectangle newRect = new Rectangle(columnRect.X, rect.Y, columnRect.Width, rect.Height);
                e.Appearance.DrawBackground(e.Cache, newRect);
                e.Appearance.DrawString(e.Cache, summaryText, rect);
            }
        }

        Rectangle GetColumnBounds(GridView view, GridGroupSummaryItem item)
        {
            GridColumn column = view.Columns[item.FieldName];
            return GetColumnBounds(column);
        }

        /// <summary>
        /// Takes the column's bounds from the view's current layout. A column with no layout entry
        /// gives an empty rectangle.
        /// </summary>
        Rectangle GetColumnBounds(GridColumn column)
        {
            GridColumnInfoArgs info = ((GridViewInfo)column.View.GetViewInfo()).ColumnsInfo[column];
            if (info != null)
            {
                return info.Bounds;
            }
            return Rectangle.Empty;
        }

        /// <summary>
        /// Measures the text, adds 1 pixel, right-aligns it in the column, uses the row's vertical
        /// bounds minus 2 pixels, and finally trims it so it does not overlap the group text.
        /// </summary>
        Rectangle CalcSummaryRect(string text, RowObjectCustomDrawEventArgs e, GridColumn column)
        {
            SizeF textSizeF = DevExpress.Utils.Text.TextUtils.GetStringSize(e.Graphics, text, e.Appearance.Font);
            int fontWidth = Convert.ToInt32(textSizeF.Width) + 1;
            Rectangle result = GetColumnBounds(column);
            result = FixLeftEdge(fontWidth, result);
            result.Width = result.Width;
            result.Y = e.Bounds.Y;
            result.Height = e.Bounds.Height - 2;
            return PreventSummaryTextOverlapping(e, result);
        }

       /// <summary>
       /// Moves the left edge so the text ends 2 pixels inside the column. For example, X=200,
       /// width 100 and text width 40 give delta 58, so X becomes 258 and width 42.
       /// </summary>
       Rectangle FixLeftEdge(int width, Rectangle result)
        {
            int delta = result.Width - width - 2;
            if (delta > 0)
            {
                result.X += delta;
                result.Width -= delta;
            }
            return result;
        }

       /// <summary>
       /// The group text starts 10 pixels right of the expand button. If it reaches the summary
       /// rectangle, the rectangle is trimmed from the left, or collapsed to zero width when it is
       /// fully covered. For example, button right 20 and text width 150 end at 180, so X=160 width
       /// 60 becomes X=180 width 40.
       /// </summary>
       Rectangle PreventSummaryTextOverlapping(RowObjectCustomDrawEventArgs e, Rectangle rect)
        {
            GridGroupRowInfo info = e.Info as GridGroupRowInfo;
            int left = info.ButtonBounds.Right + 10;
            int width = DevExpress.Utils.Text.TextUtils.GetStringSize(e.Graphics, info.GroupText,
                e.Appearance.Font).Width;
            Rectangle rLeft = new Rectangle(left, 0, width, e.Info.Bounds.Height);
            if (rLeft.Right > rect.X)
            {
                if (rLeft.Right > rect.Right)
                {
                    rect.Width = 0;
                }
                else
                {
                    rect.Width -= (rLeft.Right - rect.X);
                    rect.X = rLeft.Right;
                }
            }
            return rect;
        }

        /// <summary>
        /// Draws a vertical line at each column's right edge, plus the fixed-right boundary and a
        /// line along the top of the row, so the custom-painted group row matches the data rows.
        /// </summary>
        protected virtual void DrawGridLines(RowObjectCustomDrawEventArgs e, GridView view)
        {
            GridGroupRowInfo info = null;
            GridRowInfo dataRow = null;
            GridColumnsInfo colsInfo = null;
            GridViewRects rects = null;
            Pen pen = LANRERIADataGridViewPainter.LANRERIADataGridLinePen;
            try
            {
                info = e.Info as GridGroupRowInfo;
                GridViewInfo viewInfo = info.ViewInfo as GridViewInfo;
                view.GetDataRowHandleByGroupRowHandle(e.RowHandle);
                dataRow = viewInfo.RowsInfo[info.VisibleIndex];
                colsInfo = viewInfo.ColumnsInfo;
                rects = viewInfo.ViewRects;
                Rectangle rowBounds = rects.Rows;
                pen = LANRERIADataGridViewPainter.LANRERIADataGridLinePen;

                foreach (GridColumnInfoArgs col in colsInfo)
                {

                    int x = col.Bounds.Right - 1;
                    // Lines of scrolling columns that fall under the fixed-left area, or within 3
                    // pixels of the fixed-right area, are skipped, so they do not cross the fixed
                    // panes.
                    if (col.Column == null || col.Column.Fixed == FixedStyle.None)
                    {
                        if (!rects.FixedLeft.IsEmpty)
                        {
                            if (x <= rects.FixedLeft.Right)
                                continue;
                        }
                        if (!rects.FixedRight.IsEmpty)
                        {
                            if (x >= rects.FixedRight.Left - 3)
                                continue;
                        }
                    }
                    e.Graphics.DrawLine(pen, x, rowBounds.Top, x, rowBounds.Bottom);
                }

                if (!rects.FixedRight.IsEmpty)
                {
                    e.Graphics.DrawLine(pen, rects.FixedRight.Left - 1, rowBounds.Top, rects.FixedRight.Left - 1, rowBounds.Bottom);
                }
                e.Graphics.DrawLine(pen, rowBounds.Left, dataRow.Bounds.Y, rects.DataRectRight.X - 1, dataRow.Bounds.Y);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Export is handed to LANRERIAReportCommon together with this control, and its success
        /// result is returned unchanged.
        /// </summary>
        public bool ExportToFile(LANRERIAFileTypes fileType, LANRERIAReportCommon.LANRERIAReportPrintDetails reportPrintDetails,LANRERIAForm mdiFormForPreview, string fileFullPath)
        {
            LANRERIAReportCommon tempCommon = new LANRERIAReportCommon();
            return tempCommon.ExportToFile(fileType, reportPrintDetails, this, mdiFormForPreview, fileFullPath);
        }

        #endregion

        #region LANRERIAUserControlInterface

        /// <summary>
        /// Property to determine whether control is visible or not
        /// </summary>
        [Browsable(false)]
        [DefaultValue(true)]
        public bool LANRERIAVisibility
        {
            // Returns the stored flag, which can differ from Visible if a parent hides the
            // control.
            get
            {
                return m_LANRERIAVisibility;
            }
            // base.Visible changes only when the value changes, but the label is updated on every
            // set, so a newly attached label is synced too.
            set
            {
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
        /// Gets or sets the LANRERIALabel associated with this control.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public LANRERIALabel ControlLabel
        {
            // Returns the attached label, or null when none is set.
            get
            {
                return m_ControlLabel;
            }
            // Setting a label reapplies the current visibility, so the label matches this control
            // at once.
            set
            {
                m_ControlLabel = value;
                LANRERIAVisibility = LANRERIAVisibility;
            }
        }
        private LANRERIALabel m_ControlLabel = null;

        /// <summary>
        /// Gets or sets whether, when the tab order for a form reaches the 
        /// control, the focus should be passed to the next tabbed 
        /// control rather than to the control itself. 
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool SupressSendTabKey
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the unique name informing control of there 
        /// purpose on a LANRERIAForm.
        /// </summary>
        [Browsable(false)]
        [DefaultValue("")]
        public string ControlUniqueName
        {
            get;
            set;
        }

        /// <summary>
        /// The data type internally utilized by this control.
        /// All controls must be designed containing an explicit 
        /// data type. Generic or dynamic controls depending on user
        /// selection of "Dynamic Type" or "None" will control this 
        /// state.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(LANRERIADataType.NotSelected)]
        public LANRERIADataType DataType
        {
            get;
            set;
        }
        #endregion

        #region inteface Overriden for properties

        /// <summary>
        /// Make default Padding of the control as 0
        /// </summary>
        /// <value>Padding used in the control.</value>
        protected override Padding DefaultPadding
        {
            // Zero default padding lets the grid fill its container without an inner gap.
            get { return new Padding(0); }
        }

        /// <summary>
        /// Make default Margin of the control as 0
        /// </summary>
        /// <value>Margin used in the control.</value>
        protected override Padding DefaultMargin
        {
            get { return new Padding(0); }
        }
        #endregion

        /// <summary>
        /// Hides the base GridView member and returns the main view as a ColumnView. It returns
        /// null when the main view is not a ColumnView.
        /// </summary>
        [Browsable(false)]
        public new ColumnView GridView
        {
            get
            {
                return MainView as ColumnView;
            }
        }

        /// <summary>
        /// Finds the first view in ViewCollection whose exact type is
        /// LANRERIAReportAdvBandedGridView, so subclasses do not match. Once found, it is cached
        /// and returned without searching again. It returns null when no such view exists.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        private LANRERIAReportAdvBandedGridView AdvanceBandedGridViewObject
        {
            get
            {
                if (m_AdvBandedGridView != null)
                {
                    return m_AdvBandedGridView;
                }
                foreach (ColumnView vw in ViewCollection)
                {
                    if (vw.GetType() == typeof(LANRERIAReportAdvBandedGridView))
                    {
                        m_AdvBandedGridView = vw as LANRERIAReportAdvBandedGridView;
                        break;
                    }
                }

                return m_AdvBandedGridView;
            }
        }

        /// <summary>
        /// Same exact-type lookup and caching, for LANRERIAReportBandedGridView.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        private LANRERIAReportBandedGridView BandedGridViewObject
        {
            get
            {
                if (m_BandedGridView != null)
                {
                    return m_BandedGridView;
                }

                foreach (ColumnView vw in ViewCollection)
                {
                    if (vw.GetType() == typeof(LANRERIAReportBandedGridView))
                    {
                        m_BandedGridView = vw as LANRERIAReportBandedGridView;
                        break;
                    }
                }

                return m_BandedGridView;
            }
        }

        /// <summary>
        /// Same exact-type lookup and caching, for LANRERIAReportCardView.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        private LANRERIAReportCardView CardViewObject
        {
            get
            {
                if (m_CardView != null)
                {
                    return m_CardView;
                }
                foreach (ColumnView vw in ViewCollection)
                {
                    if (vw.GetType() == typeof(LANRERIAReportCardView))
                    {
                        m_CardView = vw as LANRERIAReportCardView;
                        break;
                    }
                }

                return m_CardView;
            }
        }
    }
}
