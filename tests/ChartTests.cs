/*
 * Exercises LANRERIAChart against a three-row sales table. It checks that AddSeries groups rows by
 * an argument column and summarizes a value column, that date arguments are grouped by month, and
 * that bad requests add no series. Most tests build a fresh chart through Chart(), which binds
 * Sales(), and every expected number comes from those rows. Later tests cover ResetControl, how
 * the chart reacts to new data on the bound table, and the three export targets of the context
 * menu.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using LANRERIASoftUtility;
using Xunit;

namespace JalroNix.Tests
{
    public class ChartTests
    {
        /// <summary>
        /// Two North rows (500 in October, 300 in November) and one South row (100 in October) give
        /// every figure asserted below. Changing any row changes the sums, averages, counts and
        /// month buckets that the tests expect.
        /// </summary>
        private static DataTable Sales()
        {
            DataTable sales = new DataTable();
            sales.Columns.Add("Region", typeof(string));
            sales.Columns.Add("SaleDate", typeof(DateTime));
            sales.Columns.Add("Amount", typeof(double));
            sales.Rows.Add("North", new DateTime(2026, 10, 2), 500.0);
            sales.Rows.Add("South", new DateTime(2026, 10, 20), 100.0);
            sales.Rows.Add("North", new DateTime(2026, 11, 3), 300.0);
            return sales;
        }

        private static LANRERIAChart Chart()
        {
            LANRERIAChart chart = new LANRERIAChart();
            chart.DataSource = Sales();
            return chart;
        }

        /// <summary>
        /// Point values are read in the series' own order, so the expected arrays below depend on
        /// that order.
        /// </summary>
        private static double[] Values(Series series)
        {
            return series.Points.Select(p => p.Value).ToArray();
        }

        [Fact]
        public void SeriesShowTheSummaryOfEachArgument()
        {
            LANRERIAChart chart = Chart();
            // Summing Amount per Region gives North 500 + 300 = 800 and South 100. The series also
            // reports its summary function as the expression asserted below.
            chart.AddSeries("Total", "Region", "Amount", LANRERIASummaryType.Total, ViewType.Bar);
            Series total = chart.Series[0];
            Assert.Equal("SUM([Amount])", total.SummaryFunction);
            Assert.Equal(new object[] { "North", "South" }, total.Points.Select(p => p.Argument));
            Assert.Equal(new[] { 800.0, 100.0 }, Values(total));
            // The remaining summaries use the same groups. North averages (500 + 300) / 2 = 400,
            // with max 500, min 300 and count 2. South has a single row of 100, so its average,
            // max and min are all 100 and its count is 1.
            chart.AddSeries("Average", "Region", "Amount", LANRERIASummaryType.Average, ViewType.Line);
            chart.AddSeries("Max", "Region", "Amount", LANRERIASummaryType.Max, ViewType.Line);
            chart.AddSeries("Min", "Region", "Amount", LANRERIASummaryType.Min, ViewType.Line);
            chart.AddSeries("Count", "Region", "Amount", LANRERIASummaryType.Count, ViewType.Line);
            Assert.Equal(new[] { 400.0, 100.0 }, Values(chart.Series[1]));
            Assert.Equal(new[] { 500.0, 100.0 }, Values(chart.Series[2]));
            Assert.Equal(new[] { 300.0, 100.0 }, Values(chart.Series[3]));
            Assert.Equal(new[] { 2.0, 1.0 }, Values(chart.Series[4]));
            // Adding a series is expected to switch on automatic scale breaks on the Y axis.
            // GetXYDefaultPaneBorder returns the same object as the diagram's default pane.
            Assert.True(((XYDiagram)chart.Diagram).AxisY.AutoScaleBreaks.Enabled);
            Assert.Same(((XYDiagram)chart.Diagram).DefaultPane, chart.GetXYDefaultPaneBorder());
        }

        [Fact]
        public void DateArgumentsAreSummedOrAveragedByMonth()
        {
            LANRERIAChart chart = Chart();
            // With a DateTime argument column the rows fall into months: October holds 500 + 100 =
            // 600 and November holds 300. Each point's argument is the first day of its month.
            chart.AddSeries("By month", "SaleDate", "Amount", LANRERIASummaryType.Total, ViewType.Line);
            XYDiagram diagram = (XYDiagram)chart.Diagram;
            Assert.Equal(ScaleType.DateTime, chart.Series[0].ArgumentScaleType);
            Assert.Equal(DateTimeMeasurementUnit.Month, diagram.AxisX.DateTimeMeasureUnit);
            Assert.Equal(new object[] { new DateTime(2026, 10, 1), new DateTime(2026, 11, 1) }, chart.Series[0].Points.Select(p => p.Argument));
            Assert.Equal(new[] { 600.0, 300.0 }, Values(chart.Series[0]));
            // Averaging by month sets the X axis scale mode to AutomaticAverage. October averages
            // (500 + 100) / 2 = 300, and November's single row stays at 300.
            chart.AddSeries("Average by month", "SaleDate", "Amount", LANRERIASummaryType.Average, ViewType.Line);
            Assert.Equal(DateTimeScaleMode.AutomaticAverage, diagram.AxisX.DateTimeScaleMode);
            Assert.Equal(new[] { 300.0, 300.0 }, Values(chart.Series[1]));
        }

        [Fact]
        public void SeriesAreRefusedWithoutDataOrWithWrongFields()
        {
            // Every AddSeries call here is expected to be refused. The first comes before any
            // DataSource is set. The second uses Amount as both argument and value, differing only
            // in letter case. The third names a column the table lacks, and the fourth has an
            // empty argument field.
            LANRERIAChart chart = new LANRERIAChart();
            chart.AddSeries("None", "Region", "Amount", LANRERIASummaryType.Total, ViewType.Bar);
            chart.DataSource = Sales();
            chart.AddSeries("Same", "Amount", "amount", LANRERIASummaryType.Total, ViewType.Bar);
            chart.AddSeries("Missing", "Region", "Price", LANRERIASummaryType.Total, ViewType.Bar);
            chart.AddSeries("Empty", string.Empty, "Amount", LANRERIASummaryType.Total, ViewType.Bar);
            Assert.Empty(chart.Series);
        }

        [Fact]
        public void ResetClearsTheDataSeriesAndPanesAndNewDataTurnsScaleBreaksOn()
        {
            LANRERIAChart chart = Chart();
            chart.AddSeries("Total", "Region", "Amount", LANRERIASummaryType.Total, ViewType.Bar);
            XYDiagram diagram = (XYDiagram)chart.Diagram;
            // An extra pane and a secondary Y axis are added by hand, so the reset can be seen to
            // remove them too.
            diagram.Panes.Add(new XYDiagramPane());
            diagram.SecondaryAxesY.Add(new SecondaryAxisY());
            chart.ResetControl();
            Assert.Null(chart.DataSource);
            Assert.Empty(chart.Series);
            Assert.Empty(diagram.Panes);
            Assert.Empty(diagram.SecondaryAxesY);
            // Scale breaks are switched off before each data change. The later asserts then show
            // that binding a table, and adding a row to the bound table, each switch them back on.
            diagram.AxisY.AutoScaleBreaks.Enabled = false;
            DataTable sales = Sales();
            chart.DataSource = sales;
            Assert.True(diagram.AxisY.AutoScaleBreaks.Enabled);
            chart.AddSeries("Total", "Region", "Amount", LANRERIASummaryType.Total, ViewType.Bar);
            diagram.AxisY.AutoScaleBreaks.Enabled = false;
            // The new South row is picked up without rebinding: South becomes 100 + 900 = 1000
            // while North stays at 800.
            sales.Rows.Add("South", new DateTime(2026, 11, 9), 900.0);
            Assert.True(diagram.AxisY.AutoScaleBreaks.Enabled);
            Assert.Equal(new[] { 800.0, 1000.0 }, Values(chart.Series[0]));
        }

        [Fact]
        public void ContextMenuExportsTheChart()
        {
            LANRERIAChart chart = Chart();
            chart.AddSeries("Total", "Region", "Amount", LANRERIASummaryType.Total, ViewType.Bar);
            Form form = Ui.Show(chart);
            // Classic WinForms MenuItem objects are read from chart.ContextMenu. Their order must
            // match the files array below, because item i is paired with files[i].
            MenuItem[] items = chart.ContextMenu.MenuItems.Cast<MenuItem>().ToArray();
            Assert.Equal(new[] { "Export to Excel", "Export to PDF", "Export to Image" }, items.Select(i => i.Text));
            string[] files = { Ui.TempFile(".xlsx"), Ui.TempFile(".pdf"), Ui.TempFile(".jpg") };
            for (int i = 0; i < 3; i++)
            {
                Ui.SaveAs(() => items[i].PerformClick(), files[i]);
            }
            // Each export is checked by its file signature. An .xlsx is a ZIP package and starts
            // with "PK", a PDF starts with "%PDF", and a JPEG starts with the bytes 0xFF 0xD8.
            // Printing is expected to use the Zoom size mode.
            Assert.Equal("PK", File.ReadAllText(files[0]).Substring(0, 2));
            Assert.StartsWith("%PDF", File.ReadAllText(files[1]));
            byte[] jpeg = File.ReadAllBytes(files[2]);
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, jpeg.Take(2));
            Assert.Equal(DevExpress.XtraCharts.Printing.PrintSizeMode.Zoom, chart.OptionsPrint.SizeMode);
            form.Dispose();
        }
    }
}
