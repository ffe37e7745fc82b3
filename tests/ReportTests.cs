using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Printing;
using DevExpress.XtraPrinting;
using LANRERIASoftUtility;
using Xunit;

namespace JalroNix.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Five rows with awkward values on purpose. Dario's date is the database minimum and his
        /// quantity is zero, and both display as empty text. Bruno's amount is negative. The
        /// running balance starts at 0, and its _Actual column holds each row's amount.
        /// </summary>
        private static DataSet Sales()
        {
            DataSet dataSet = new DataSet();
            DataTable sales = dataSet.Tables.Add("Sales");
            sales.Columns.Add("Region", typeof(string));
            sales.Columns.Add("Customer", typeof(string));
            sales.Columns.Add("SaleDate", typeof(DateTime));
            sales.Columns.Add("Quantity", typeof(double));
            sales.Columns.Add("Discount", typeof(double));
            sales.Columns.Add("Amount", typeof(double));
            sales.Columns.Add("Internal", typeof(string));
            sales.Columns.Add("LANRERIARunningBalance", typeof(double));
            sales.Columns.Add("LANRERIARunningBalance_Actual", typeof(double));
            sales.Rows.Add("North", "Alba", new DateTime(2026, 10, 2), 5.0, 10.0, 500.0, "x", 0.0, 500.0);
            sales.Rows.Add("South", "Bruno", new DateTime(2026, 10, 9), 2.0, 5.0, -120.0, "x", 0.0, -120.0);
            sales.Rows.Add("North", "Carla", new DateTime(2026, 11, 3), 7.0, 7.0, 830.5, "x", 0.0, 830.5);
            sales.Rows.Add("South", "Dario", LANRERIAConvert.DBMinimumDate, 0.0, 1.0, 40.0, "x", 0.0, 40.0);
            sales.Rows.Add("North", "Alba", new DateTime(2026, 12, 1), 3.0, 10.0, 310.0, "x", 0.0, 310.0);
            return dataSet;
        }

        /// <summary>
        /// The dictionary is keyed by column name, so adding the same name twice throws. Captions
        /// are written with a literal backslash-n, which the report turns into a real line break.
        /// </summary>
        private static LANRERIAReportColumnConfiguration Column(Dictionary<string, LANRERIAReportColumnConfiguration> columns, string name,
            string caption, string band, LANRERIADataReportColumnDataType dataType)
        {
            LANRERIAReportColumnConfiguration column = new LANRERIAReportColumnConfiguration();
            column.ColumnName = name;
            column.Caption = caption;
            column.GroupName = band;
            column.GroupCaption = band + "\\nband";
            column.DataType = dataType;
            columns.Add(name, column);
            return column;
        }

        /// <summary>
        /// "Internal" exists in the data but has no configuration and is expected hidden. "Notes"
        /// is configured but has no data column.
        /// </summary>
        private static Dictionary<string, LANRERIAReportColumnConfiguration> Configuration()
        {
            Dictionary<string, LANRERIAReportColumnConfiguration> columns = new Dictionary<string, LANRERIAReportColumnConfiguration>();
            Column(columns, "Region", "Region", "Customer", LANRERIADataReportColumnDataType.String);
            Column(columns, "Customer", "Customer\\nname", "Customer", LANRERIADataReportColumnDataType.String);
            Column(columns, "SaleDate", "Date", "Sale", LANRERIADataReportColumnDataType.Date);
            LANRERIAReportColumnConfiguration quantity = Column(columns, "Quantity", "Quantity", "Sale", LANRERIADataReportColumnDataType.Number);
            // The grand total is 5+2+7+0+3 = 17. The North group average is (5+7+3)/3 = 5.
            quantity.GrandSummaryType = LANRERIADataReportGroupOperation.SumIgnoreRunning;
            quantity.GroupSummaryType = LANRERIADataReportGroupOperation.Average;
            LANRERIAReportColumnConfiguration discount = Column(columns, "Discount", "Discount", "Sale", LANRERIADataReportColumnDataType.Number);
            // Discount depends on Customer, so a customer's value counts only once. The grand
            // total is 10+5+7+1 = 23, because Alba's second 10 is dropped. The North group count
            // is 2, for Alba and Carla.
            discount.SummaryDependentColumn = "Customer";
            discount.GrandSummaryType = LANRERIADataReportGroupOperation.SumIgnoreRunning;
            discount.GroupSummaryType = LANRERIADataReportGroupOperation.Count;
            Column(columns, "Amount", "Amount", "Sale", LANRERIADataReportColumnDataType.Amount);
            Column(columns, "LANRERIARunningBalance", "Balance", "Sale", LANRERIADataReportColumnDataType.Number);
            Column(columns, "Notes", "Notes", string.Empty, LANRERIADataReportColumnDataType.String).visible = false;
            return columns;
        }

        private static LANRERIAReportGridView Report(LANRERIADataReportViewClientType viewType = LANRERIADataReportViewClientType.GridView,
            LANRERIABalanceFigure balance = LANRERIABalanceFigure.RelativeToType, MemoryStream layout = null, LANRERIAReportGridView report = null)
        {
            // A report passed in is reused, so settings applied before generation, such as
            // SetFooterDisplay, are kept.
            report = report ?? LANRERIAUserControlUtility.CreateGridviewObjectForReport(viewType);
            report.GenerateReportLANRERIA(LANRERIAMenuMaster.ApplicationMenu, viewType, Sales(), Configuration(), balance, "dd/MM/yyyy", "HH:mm", layout, null);
            // The displayed Amount is an unbound "Actual" column. Binding it to [Amount] here
            // gives the tests real values to read.
            if (report.GridView.Columns["AmountActual"] != null)
            {
                report.GridView.Columns["AmountActual"].UnboundExpression = "[Amount]";
            }
            return report;
        }

        private static string[] Texts(ColumnView view, string column)
        {
            // Data row handles follow the view's current grouping and sort, so the order of these
            // texts changes with them.
            return Enumerable.Range(0, view.DataRowCount).Select(h => view.GetRowCellDisplayText(h, column)).ToArray();
        }

        [Fact]
        public void ReportShowsTheConfiguredColumnsInBandsWithTheirFormats()
        {
            LANRERIAReportGridView report = Report();
            BandedGridView view = Assert.IsType<LANRERIAReportBandedGridView>(report.MainView);
            // Amount and the running balance appear through their "Actual" columns. The
            // unconfigured and the invisible columns are absent.
            Assert.Equal(new[] { "Region", "Customer", "SaleDate", "Quantity", "Discount", "AmountActual", "LANRERIARunningBalanceActual" },
                view.VisibleColumns.Select(c => c.FieldName));
            Assert.Equal(new[] { "Customer\nband", "Sale\nband" }, view.Bands.Select(b => b.Caption));
            Assert.True(view.OptionsView.ShowBands);
            Assert.Equal("Customer\nname", view.Columns["Customer"].Caption);
            Assert.False(view.Columns["Internal"].Visible);
            // The minimum database date shows as empty text.
            Assert.Equal(new[] { "02/10/2026", "09/10/2026", "03/11/2026", "", "01/12/2026" }, Texts(view, "SaleDate"));
            Assert.Equal(new[] { "5", "2", "7", "", "3" }, Texts(view, "Quantity"));
            // In RelativeToType mode the minus sign is dropped, and Dr. or Cr. marks the side
            // instead.
            Assert.Equal(new[] { "$ 500.00Dr.", "$120.00Cr.", "$ 830.50Dr.", "$ 40.00Dr.", "$ 310.00Dr." }, Texts(view, "AmountActual"));
            Assert.Equal(17m, view.Columns["Quantity"].SummaryItem.SummaryValue);
            Assert.True(Assert.IsType<LANRERIAReportAdvBandedGridView>(Report(LANRERIADataReportViewClientType.BandedView).MainView).OptionsView.AllowCellMerge);
            // The base currency is a static setting. It is put back straight after building noBase
            // so later reports see the original value.
            Guid baseCurrency = LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.BaseCurrencyISID;
            LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.BaseCurrencyISID = Guid.Empty;
            BandedGridView noBase = (BandedGridView)Report().GridView;
            LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.BaseCurrencyISID = baseCurrency;
            Assert.Equal(view.VisibleColumns.Select(c => c.FieldName), noBase.VisibleColumns.Select(c => c.FieldName));
            Assert.True(noBase.OptionsView.ShowBands);
            LANRERIAReportCardView card = Assert.IsType<LANRERIAReportCardView>(Report(LANRERIADataReportViewClientType.CardView).MainView);
            Assert.Equal(5, card.DataRowCount);
            Assert.Contains(Print(card), b => b.Text == "Customer name: Bruno");
            // Row view info exists only after the control is laid out at a real size, and all five
            // rows fit in 700 by 400.
            Form form = Ui.Show(report);
            report.Dock = DockStyle.None;
            report.Size = new Size(700, 400);
            Assert.Equal(5, ((GridViewInfo)view.GetViewInfo()).RowsInfo.Count);
            form.Dispose();
        }

        [Fact]
        public void SignedBalancesShowWithoutDebitMarkAndForeignAmountsWithoutSymbol()
        {
            Dictionary<string, LANRERIAReportColumnConfiguration> columns = Configuration();
            Column(columns, "AmountFC", "Amount FC", "Sale", LANRERIADataReportColumnDataType.AmountFC);
            DataSet sales = Sales();
            // AmountFC is an expression column copying Amount. A foreign amount is expected to
            // show as plain "500.00", with no symbol and no mark.
            sales.Tables[0].Columns.Add("AmountFC", typeof(double), "Amount");
            LANRERIAReportGridView foreign = LANRERIAUserControlUtility.CreateGridviewObjectForReport(LANRERIADataReportViewClientType.GridView);
            foreign.GenerateReportLANRERIA(LANRERIAMenuMaster.ApplicationMenu, LANRERIADataReportViewClientType.GridView, sales, columns,
                LANRERIABalanceFigure.SignedWithNegativeFiguresWithinBrackets, "dd/MM/yyyy", "HH:mm", null, null);
            foreign.GridView.Columns["AmountFCActual"].UnboundExpression = "[AmountFC]";
            Assert.Equal("500.00", foreign.GridView.GetRowCellDisplayText(0, "AmountFCActual"));
            // In signed mode a negative shows in brackets, as "($120.00)", and a positive shows
            // with no Dr. mark.
            LANRERIAReportGridView report = Report(LANRERIADataReportViewClientType.GridView, LANRERIABalanceFigure.SignedWithNegativeFiguresWithinBrackets);
            Assert.Equal("($120.00)", report.GridView.GetRowCellDisplayText(1, "AmountActual"));
            Assert.Equal("$500.00", report.GridView.GetRowCellDisplayText(0, "AmountActual"));
        }

        [Fact]
        public void SummariesSumAverageCountAndCountDependentValuesOnce()
        {
            LANRERIAReportGridView report = Report();
            BandedGridView view = (BandedGridView)report.GridView;
            Assert.Equal(SummaryItemType.Custom, view.Columns["Discount"].SummaryItem.SummaryType);
            Assert.Equal(23.0, view.Columns["Discount"].SummaryItem.SummaryValue);
            view.Columns["Region"].GroupIndex = 0;
            // Groups sort ascending, so the first visible row is the North group row.
            int north = view.GetVisibleRowHandle(0);
            Assert.Equal("North", view.GetRowCellValue(north, view.Columns["Region"]));
            Hashtable values = view.GetGroupSummaryValues(north);
            GridGroupSummaryItem quantity = view.GroupSummary.Single(s => s.FieldName == "Quantity");
            GridGroupSummaryItem discount = view.GroupSummary.Single(s => s.FieldName == "Discount");
            Assert.Equal(5m, values[quantity]);
            Assert.Equal(2, values[discount]);
            Assert.Same(view.Columns["Quantity"], quantity.ShowInGroupColumnFooter);
        }

        [Fact]
        public void RunningBalanceFollowsTheGroupsAndTheSort()
        {
            LANRERIAReportGridView report = Report();
            BandedGridView view = (BandedGridView)report.GridView;
            // With no groups this summary is the last row's amount, 310. Once grouped it is the
            // sum of each group's last amount: 310 + 40 = 350 by Region, and 310 - 120 + 830.5 +
            // 40 = 1060.5 by Customer.
            Assert.Equal(310.0, view.Columns["AmountActual"].SummaryItem.SummaryValue);
            int groupings = 0;
            report.GridViewGroupingEndLANRERIA += delegate { groupings++; };
            view.Columns["Region"].GroupIndex = 0;
            Assert.Equal(1, groupings);
            Assert.Equal("Region|", report.GetGroupColumns());
            // The balance is not recalculated by grouping alone, so this call is needed. It then
            // restarts in each group: North gives 500, 1330.5, 1640.5 and South gives -120, -80.
            report.CalculateRunningBalance(LANRERIADataReportRunningBalanceCalcMode.GroupSortChanged);
            Assert.Equal(new[] { "500", "1330.5", "1640.5", "-120", "-80" }, Texts(view, "LANRERIARunningBalanceActual"));
            Assert.Equal(350.0, view.Columns["AmountActual"].SummaryItem.SummaryValue);
            view.Columns["Quantity"].SortOrder = ColumnSortOrder.Descending;
            // The group column leads the sort string as ascending, ahead of the explicit sort.
            Assert.Equal("Region|Ascending|Quantity|Descending|", report.GetSortColumns());
            report.CalculateRunningBalance(LANRERIADataReportRunningBalanceCalcMode.SortChanged);
            // Within North, descending quantity puts Carla's 830.5 first, then 500 and 310.
            Assert.Equal(new[] { "830.5", "1330.5", "1640.5", "-120", "-80" }, Texts(view, "LANRERIARunningBalanceActual"));
            // While grouped, Region has no owner band, while Quantity stays in "Sale".
            Assert.Null(((BandedGridColumn)view.Columns["Region"]).OwnerBand);
            Assert.Equal("Sale", ((BandedGridColumn)view.Columns["Quantity"]).OwnerBand.Name);
            view.Columns["Region"].GroupIndex = -1;
            view.Columns["Customer"].GroupIndex = 0;
            Assert.Equal(1060.5, view.Columns["AmountActual"].SummaryItem.SummaryValue);
            view.Columns["Region"].GroupIndex = 1;
            view.Columns["Region"].GroupIndex = -1;
            // Each of the five GroupIndex changes in this test raises one grouping-end event.
            Assert.Equal(5, groupings);
        }

        [Fact]
        public void CellsMergeWhenTheirDependentValuesMatch()
        {
            Dictionary<string, LANRERIAReportColumnConfiguration> columns = Configuration();
            // Merging follows Customer, not Region. Rows 0 and 1 are both Alba, so they merge even
            // though their regions differ. A null customer in row 2 and different customers in
            // rows 3 and 4 do not merge.
            columns["Region"].MergeVertical = true;
            columns["Region"].SummaryDependentColumn = "Customer";
            LANRERIAReportGridView report = LANRERIAUserControlUtility.CreateGridviewObjectForReport(LANRERIADataReportViewClientType.GridView);
            DataSet sales = Sales();
            sales.Tables[0].Rows[1]["Customer"] = "Alba";
            sales.Tables[0].Rows[2]["Customer"] = DBNull.Value;
            report.GenerateReportLANRERIA(LANRERIAMenuMaster.ApplicationMenu, LANRERIADataReportViewClientType.GridView, sales, columns,
                LANRERIABalanceFigure.RelativeToType, "dd/MM/yyyy", "HH:mm", null, null);
            GridView view = (GridView)report.GridView;
            view.OptionsView.AllowCellMerge = true;
            GridColumn region = view.Columns["Region"];
            Assert.Equal(DevExpress.Utils.DefaultBoolean.True, region.OptionsColumn.AllowMerge);
            Assert.True(view.IsCellMerged(region, 0, 1));
            Assert.False(view.IsCellMerged(region, 1, 2));
            Assert.False(view.IsCellMerged(region, 3, 4));
        }

        [Fact]
        public void SavedLayoutRestoresGroupsSortsAndVisibility()
        {
            LANRERIAReportGridView report = Report();
            BandedGridView view = (BandedGridView)report.GridView;
            view.Columns["Region"].GroupIndex = 0;
            view.Columns["Quantity"].SortOrder = ColumnSortOrder.Descending;
            view.Columns["Customer"].Visible = false;
            MemoryStream layout = new MemoryStream();
            view.SaveLayoutToStream(layout);
            // The bytes are copied into a fresh stream, so reading starts at position 0 rather
            // than at the end of the written stream.
            LANRERIAReportGridView restored = Report(LANRERIADataReportViewClientType.GridView, LANRERIABalanceFigure.RelativeToType, new MemoryStream(layout.ToArray()));
            BandedGridView restoredView = (BandedGridView)restored.GridView;
            Assert.Equal("Region|", restored.GetGroupColumns());
            Assert.Equal("Region|Ascending|Quantity|Descending|", restored.GetSortColumns());
            Assert.False(restoredView.Columns["Customer"].Visible);
            // The configured SumIgnoreRunning is expected to come back as a plain Sum after the
            // restore.
            Assert.Equal(SummaryItemType.Sum, restoredView.Columns["Quantity"].SummaryItem.SummaryType);
            Assert.Equal(new[] { "Quantity", "Discount", "Amount" }, restoredView.GroupSummary.Select(s => s.FieldName));
            ColumnView card = (ColumnView)Report(LANRERIADataReportViewClientType.CardView).MainView;
            card.Columns["Customer"].Visible = false;
            layout = new MemoryStream();
            card.SaveLayoutToStream(layout);
            restored = Report(LANRERIADataReportViewClientType.CardView, LANRERIABalanceFigure.RelativeToType, new MemoryStream(layout.ToArray()));
            Assert.False(((ColumnView)restored.MainView).Columns["Customer"].Visible);
            Assert.True(((ColumnView)restored.MainView).Columns["Region"].Visible);
        }

        /// <summary>
        /// This collects the text bricks produced by one print pass, so tests can check printed
        /// text and positions.
        /// </summary>
        private static List<StandInTextBrick> Print(ColumnView view)
        {
            StandInBrickGraphics graph = new StandInBrickGraphics();
            view.CreatePrintInfo(new PrintInfoArgs(view, graph)).PrintView(graph);
            return graph.Bricks;
        }

        [Fact]
        public void GroupSummariesGoInTheGroupRowWhenShownInTheHeader()
        {
            LANRERIAReportGridView report = LANRERIAUserControlUtility.CreateGridviewObjectForReport(LANRERIADataReportViewClientType.GridView);
            // This is set before generation, which then hides the group footer both on screen and
            // in print.
            report.SetFooterDisplay(LANRERIAReportGridView.GroupSummaryDisplayPosition.DisplayInGroupHeader);
            Report(LANRERIADataReportViewClientType.GridView, LANRERIABalanceFigure.RelativeToType, null, report);
            BandedGridView view = (BandedGridView)report.GridView;
            Assert.Equal(GroupFooterShowMode.Hidden, view.GroupFooterShowMode);
            Assert.False(view.OptionsPrint.PrintGroupFooter);
            view.Columns["Region"].GroupIndex = 0;
            List<StandInTextBrick> bricks = Print(view);
            StandInTextBrick northRow = bricks.First(b => b.Text == "North");
            List<StandInTextBrick> groupRow = bricks.Where(b => b.Rect.Y == northRow.Rect.Y).ToList();
            // The North average of 5 is right-aligned on the group row itself, and the
            // distinct-customer count of 2 appears there too.
            Assert.Contains(groupRow, b => b.Text == "5" && b.HorzAlignment == DevExpress.Utils.HorzAlignment.Far);
            Assert.Contains(groupRow, b => b.Text == "2");
            foreach (LANRERIADataReportViewClientType viewType in new[] { LANRERIADataReportViewClientType.GridView, LANRERIADataReportViewClientType.BandedView })
            {
                LANRERIAReportGridView twice = LANRERIAUserControlUtility.CreateGridviewObjectForReport(viewType);
                twice.SetFooterDisplay(LANRERIAReportGridView.GroupSummaryDisplayPosition.DisplayInGroupHeader);
                BandedGridView twiceView = (BandedGridView)Report(viewType, LANRERIABalanceFigure.RelativeToType, null, twice).GridView;
                twiceView.Columns["Region"].GroupIndex = 0;
                // An extra Sum for Quantity must also print in the group header: North gives 5+7+3
                // = 15, in both view types.
                twiceView.GroupSummary.Add(SummaryItemType.Sum, "Quantity");
                Assert.Contains(Print(twiceView), b => b.Text == "15");
            }
            bool handled = false;
            // This is subscribed after generation, so it reads the Handled flag left by the
            // report's own group-row drawing.
            view.CustomDrawGroupRow += (sender, e) => handled = e.Handled;
            Form form = Ui.Show(report);
            report.Dock = DockStyle.None;
            report.Size = new Size(600, 300);
            report.DrawToBitmap(new Bitmap(600, 300), new Rectangle(0, 0, 600, 300));
            Assert.True(handled);
            form.Dispose();
        }

        [Fact]
        public void GroupSummariesGoInTheGroupFooterByDefault()
        {
            LANRERIAReportGridView report = Report();
            BandedGridView view = (BandedGridView)report.GridView;
            view.Columns["Region"].GroupIndex = 0;
            List<StandInTextBrick> bricks = Print(view);
            StandInTextBrick northRow = bricks.First(b => b.Text.StartsWith("Region: North"));
            // By default the group row holds only its caption, and the summary of 5 prints on a
            // lower line.
            Assert.Equal(1, bricks.Count(b => b.Rect.Y == northRow.Rect.Y));
            Assert.Contains(bricks, b => b.Text == "5" && b.Rect.Y > northRow.Rect.Y);
            // Group footers appear in the view info only once the groups are expanded.
            view.ExpandAllGroups();
            Assert.Contains(((GridViewInfo)view.GetViewInfo()).RowsInfo, r => r.IsGroupFooter);
        }

        [Fact]
        public void ReportExportsToPdfExcelAndCsv()
        {
            LANRERIAReportGridView report = Report();
            LANRERIAReportCommon.LANRERIAReportPrintDetails details = new LANRERIAReportCommon.LANRERIAReportPrintDetails();
            string pdf = Ui.TempFile(".pdf");
            Assert.True(report.ExportToFile(LANRERIAFileTypes.PDF, details, null, pdf));
            Assert.StartsWith("%PDF", File.ReadAllText(pdf));
            string csv = Ui.TempFile(".csv");
            Assert.True(report.ExportToFile(LANRERIAFileTypes.CSV, details, null, csv));
            // The line break in a caption becomes a space in exported headers. Bruno's balance
            // field is empty.
            Assert.Equal("Region,Customer name,Date,Quantity,Discount,Amount,Balance", File.ReadAllLines(csv)[0]);
            Assert.Equal("South,Bruno,09/10/2026,2,5,$120.00Cr.,", File.ReadAllLines(csv)[2]);
            string xlsx = Ui.TempFile(".xlsx");
            Form form = Ui.Show();
            bool written = false;
            // With an empty path the Excel export asks for a file name, and SaveAs answers it with
            // the temporary file.
            Ui.SaveAs(() => written = report.ExportToFile(LANRERIAFileTypes.Excel, details, null, string.Empty), xlsx);
            Assert.True(written);
            Assert.True(new FileInfo(xlsx).Length > 0);
            // Image is not an accepted export type, so the call returns false.
            Assert.False(report.ExportToFile(LANRERIAFileTypes.Image, details, null, pdf));
            form.Dispose();
        }

        [Fact]
        public void ConditionalEditorAddsAFormatToTheCells()
        {
            // The report is hosted in a shown MDI child before the editor opens.
            LANRERIAForm main = new LANRERIAForm();
            main.IsMdiContainer = true;
            main.Show();
            LANRERIAForm child = new LANRERIAForm();
            child.MdiParent = main;
            LANRERIAReportGridView report = Report();
            child.Controls.Add(report);
            child.Show();
            Ui.WithModal(() => report.ShowConditionalExpressionEditor(), dialog =>
            {
                ComboBox[] combos = Ui.AllControls(dialog).OfType<LANRERIAComboBox>().ToArray();
                // The column list holds the visible captions, with line breaks turned into spaces.
                Assert.Equal(new[] { "Region", "Customer name", "Date", "Quantity", "Discount", "Amount", "Balance" }, combos[0].Items.Cast<string>());
                combos[0].SelectedIndex = combos[0].Items.IndexOf("Quantity");
                combos[1].SelectedItem = "Greater";
                Ui.AllControls(dialog).OfType<LANRERIATextBox>().Single().Text = "4";
                Ui.AllControls(dialog).OfType<LANRERIAButton>().Single(b => b.Text == "OK").PerformClick();
            });
            GridView view = (GridView)report.GridView;
            Assert.Single(view.FormatConditions);
            // The condition is Quantity greater than 4: row 0 has 5 and turns yellow, while row 1
            // has 2 and does not.
            Assert.Equal(Color.Yellow, view.GetCellAppearance(0, view.Columns["Quantity"], 5.0).BackColor);
            Assert.NotEqual(Color.Yellow, view.GetCellAppearance(1, view.Columns["Quantity"], 2.0).BackColor);
            main.Dispose();
        }
    }
}
