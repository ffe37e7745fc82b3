// Stand-in for DevExpress WinForms v20.1 (DevExpress.XtraCharts, DevExpress.XtraCharts.Printing): a chart control
// that binds a DataTable, computes each series' points from it (one point per argument value with the series'
// SummaryFunction, or per measure unit for date-time arguments), draws them plainly as bars, lines or a pie, and
// exports them to an image, a PDF and a workbook. Written from the calls of JalroNix.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraCharts.Printing;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraCharts.Printing
{
    public enum PrintSizeMode
    {
        None,
        Stretch,
        Zoom
    }
}

namespace DevExpress.XtraCharts
{
    public enum ViewType
    {
        Bar,
        Line,
        Area,
        Point,
        Spline,
        Pie,
        SwiftPlot,
        Gantt
    }

    public enum ScaleType
    {
        Auto,
        Qualitative,
        Numerical,
        DateTime
    }

    public enum DateTimeMeasurementUnit
    {
        Day,
        Week,
        Month,
        Quarter,
        Year
    }

    public enum DateTimeScaleMode
    {
        Manual,
        AutomaticAverage,
        AutomaticIntegral
    }

    public class AutoScaleBreaks
    {
        public bool Enabled { get; set; }
    }

    public class AxisX
    {
        public AxisX()
        {
            DateTimeMeasureUnit = DateTimeMeasurementUnit.Day;
        }

        public DateTimeMeasurementUnit DateTimeMeasureUnit { get; set; }

        public DateTimeScaleMode DateTimeScaleMode { get; set; }
    }

    public class AxisY
    {
        public AxisY()
        {
            AutoScaleBreaks = new AutoScaleBreaks();
        }

        public AutoScaleBreaks AutoScaleBreaks { get; private set; }
    }

    public class Diagram
    {
    }

    public class XYDiagramDefaultPane
    {
    }

    public class XYDiagramPane
    {
    }

    public class SecondaryAxisY
    {
    }

    /// <summary>A diagram with an argument and a value axis.</summary>
    public class XYDiagram2D : Diagram
    {
        public XYDiagram2D()
        {
            DefaultPane = new XYDiagramDefaultPane();
            Panes = new Collection<XYDiagramPane>();
            SecondaryAxesY = new Collection<SecondaryAxisY>();
        }

        public XYDiagramDefaultPane DefaultPane { get; private set; }

        public Collection<XYDiagramPane> Panes { get; private set; }

        public Collection<SecondaryAxisY> SecondaryAxesY { get; private set; }
    }

    public class XYDiagram : XYDiagram2D
    {
        public XYDiagram()
        {
            AxisX = new AxisX();
            AxisY = new AxisY();
        }

        public AxisX AxisX { get; private set; }

        public AxisY AxisY { get; private set; }
    }

    public class GanttDiagram : XYDiagram
    {
    }

    public class SwiftPlotDiagram : XYDiagram2D
    {
    }

    public class SeriesPoint
    {
        public SeriesPoint(object argument, double value)
        {
            Argument = argument;
            Value = value;
        }

        public object Argument { get; private set; }

        public double Value { get; private set; }
    }

    public class ValueDataMemberCollection : Collection<string>
    {
        public void AddRange(string[] members)
        {
            foreach (string member in members)
            {
                Add(member);
            }
        }
    }

    /// <summary>A series: its points come from the chart's data, its argument and value members.</summary>
    public class Series
    {
        private static readonly Regex SUMMARY_FUNCTION = new Regex(@"^\s*(\w+)\(\s*(?:\[(.+)\])?\s*\)\s*$");

        public Series(string name, ViewType viewType)
        {
            Name = name;
            View = viewType;
            ArgumentDataMember = string.Empty;
            ValueDataMembers = new ValueDataMemberCollection();
            ArgumentScaleType = ScaleType.Auto;
            SummaryFunction = string.Empty;
        }

        public string Name { get; set; }

        public ViewType View { get; set; }

        public string ArgumentDataMember { get; set; }

        public ValueDataMemberCollection ValueDataMembers { get; private set; }

        public ScaleType ArgumentScaleType { get; set; }

        /// <summary>"SUM([Field])", "AVERAGE([Field])", "MAX([Field])", "MIN([Field])" or "COUNT()".</summary>
        public string SummaryFunction { get; set; }

        internal ChartControl Chart { get; set; }

        /// <summary>The points of the series computed from its chart's data.</summary>
        public List<SeriesPoint> Points
        {
            // Each read builds a new list from the chart's DataSource, which must be a DataTable
            // here, so points added to the returned list are lost. DevExpress keeps a
            // SeriesPointCollection that can bind to any list source and can also hold points
            // added by code.
            get
            {
                DataTable table = Chart != null ? Chart.DataSource as DataTable : null;
                if (table == null || !table.Columns.Contains(ArgumentDataMember))
                {
                    return new List<SeriesPoint>();
                }
                List<DataRow> rows = table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).ToList();
                string valueMember = ValueDataMembers.Count > 0 ? ValueDataMembers[0] : string.Empty;
                XYDiagram diagram = Chart.Diagram as XYDiagram;
                if (ArgumentScaleType == ScaleType.DateTime && diagram != null)
                {
                    return DateTimePoints(rows, valueMember, diagram.AxisX);
                }
                Match summary = SUMMARY_FUNCTION.Match(SummaryFunction ?? string.Empty);
                if (!summary.Success)
                {
                    return rows.Select(r => new SeriesPoint(r[ArgumentDataMember], ToDouble(ValueOf(r, valueMember)))).ToList();
                }
                string function = summary.Groups[1].Value.ToUpperInvariant();
                string field = summary.Groups[2].Success ? summary.Groups[2].Value : valueMember;
                return rows.GroupBy(r => r[ArgumentDataMember])
                    .Select(g => new SeriesPoint(g.Key, Aggregate(function, g.Select(r => ToDouble(ValueOf(r, field))).ToList()))).ToList();
            }
        }

        private List<SeriesPoint> DateTimePoints(List<DataRow> rows, string valueMember, AxisX axis)
        {
            IEnumerable<IGrouping<DateTime, DataRow>> groups = rows.Where(r => r[ArgumentDataMember] is DateTime)
                .GroupBy(r => Truncate((DateTime)r[ArgumentDataMember], axis.DateTimeMeasureUnit)).OrderBy(g => g.Key);
            if (axis.DateTimeScaleMode == DateTimeScaleMode.Manual)
            {
                return groups.SelectMany(g => g.Select(r => new SeriesPoint(g.Key, ToDouble(ValueOf(r, valueMember))))).ToList();
            }
            string function = axis.DateTimeScaleMode == DateTimeScaleMode.AutomaticAverage ? "AVERAGE" : "SUM";
            return groups.Select(g => new SeriesPoint(g.Key, Aggregate(function, g.Select(r => ToDouble(ValueOf(r, valueMember))).ToList()))).ToList();
        }

        private static DateTime Truncate(DateTime date, DateTimeMeasurementUnit unit)
        {
            switch (unit)
            {
                case DateTimeMeasurementUnit.Year:
                    return new DateTime(date.Year, 1, 1);
                case DateTimeMeasurementUnit.Quarter:
                    return new DateTime(date.Year, (date.Month - 1) / 3 * 3 + 1, 1);
                case DateTimeMeasurementUnit.Month:
                    return new DateTime(date.Year, date.Month, 1);
                case DateTimeMeasurementUnit.Week:
                    return date.Date.AddDays(-(int)date.DayOfWeek);
            }
            return date.Date;
        }

        private static object ValueOf(DataRow row, string field)
        {
            return row.Table.Columns.Contains(field) ? row[field] : null;
        }

        private static double ToDouble(object value)
        {
            return value == null || value == DBNull.Value ? 0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        private static double Aggregate(string function, List<double> values)
        {
            switch (function)
            {
                case "COUNT":
                    return values.Count;
                case "AVERAGE":
                    return values.Count == 0 ? 0 : values.Average();
                case "MAX":
                    return values.Count == 0 ? 0 : values.Max();
                case "MIN":
                    return values.Count == 0 ? 0 : values.Min();
            }
            return values.Sum();
        }

        /// <summary>
        /// Every date is labelled as month and year whatever the measure unit, so day or week
        /// arguments in one month share a label and one drawing slot. DevExpress formats argument
        /// labels to suit the measure unit.
        /// </summary>
        internal static string ArgumentText(object argument)
        {
            return argument is DateTime ? ((DateTime)argument).ToString("MMM yyyy", CultureInfo.CurrentCulture) : Convert.ToString(argument);
        }
    }

    /// <summary>The series of a chart; the first one added makes the diagram its view type needs.</summary>
    public class SeriesCollection : Collection<Series>
    {
        private readonly ChartControl m_Chart;

        public SeriesCollection(ChartControl chart)
        {
            m_Chart = chart;
        }

        protected override void InsertItem(int index, Series item)
        {
            base.InsertItem(index, item);
            item.Chart = m_Chart;
            m_Chart.OnSeriesChanged(item);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            m_Chart.Invalidate();
        }
    }

    public class ChartOptionsPrint
    {
        public ChartOptionsPrint()
        {
            SizeMode = PrintSizeMode.None;
        }

        /// <summary>
        /// SizeMode is only stored here: nothing in this stub prints, and the exports below ignore
        /// it, while in DevExpress it sets how the chart fits the page when printed or exported.
        /// </summary>
        public PrintSizeMode SizeMode { get; set; }
    }

    /// <summary>Shows the series of its DataSource.</summary>
    public class ChartControl : Control
    {
        private static readonly Color[] PALETTE = { Color.SteelBlue, Color.IndianRed, Color.SeaGreen, Color.Goldenrod, Color.MediumPurple, Color.Coral };
        private object m_DataSource;

        public ChartControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            BackColor = Color.White;
            Series = new SeriesCollection(this);
            OptionsPrint = new ChartOptionsPrint();
        }

        /// <summary>Raised when the chart binds its data.</summary>
        public event EventHandler BoundDataChanged;

        public SeriesCollection Series { get; private set; }

        public Diagram Diagram { get; private set; }

        public ChartOptionsPrint OptionsPrint { get; private set; }

        public object DataSource
        {
            get { return m_DataSource; }
            set
            {
                if (BindingListOf(m_DataSource) != null)
                {
                    BindingListOf(m_DataSource).ListChanged -= DataSource_ListChanged;
                }
                m_DataSource = value;
                if (BindingListOf(value) != null)
                {
                    BindingListOf(value).ListChanged += DataSource_ListChanged;
                }
                OnBoundDataChanged();
            }
        }

        /// <summary>The list of a source that reports its changes (a DataTable's view), or null.</summary>
        private static IBindingList BindingListOf(object source)
        {
            IListSource listSource = source as IListSource;
            return (listSource != null ? listSource.GetList() : source) as IBindingList;
        }

        private void DataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            OnBoundDataChanged();
        }

        internal void OnSeriesChanged(Series series)
        {
            // A pie series leaves Diagram null in this stub, while DevExpress gives a pie chart a
            // SimpleDiagram.
            if (Diagram == null && series.View != ViewType.Pie)
            {
                Diagram = series.View == ViewType.SwiftPlot ? new SwiftPlotDiagram() : series.View == ViewType.Gantt ? new GanttDiagram() : (Diagram)new XYDiagram();
            }
            if (m_DataSource != null)
            {
                OnBoundDataChanged();
            }
            Invalidate();
        }

        private void OnBoundDataChanged()
        {
            if (BoundDataChanged != null)
            {
                BoundDataChanged(this, EventArgs.Empty);
            }
            Invalidate();
        }

        #region Drawing

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawChart(e.Graphics, ClientRectangle);
        }

        /// <summary>
        /// Drawing here is plain. Area, Point, Spline, SwiftPlot and Gantt series all come out as
        /// polylines, and when the first series is a pie, only that series is drawn. DevExpress
        /// draws each view type in its own style, with full axes, labels and legend.
        /// </summary>
        private void DrawChart(Graphics graphics, Rectangle bounds)
        {
            graphics.FillRectangle(Brushes.White, bounds);
            List<Series> series = Series.ToList();
            if (series.Count == 0)
            {
                return;
            }
            if (series[0].View == ViewType.Pie)
            {
                DrawPie(graphics, bounds, series[0].Points);
                return;
            }
            List<List<SeriesPoint>> points = series.Select(s => s.Points).ToList();
            List<string> arguments = points.SelectMany(p => p.Select(x => DevExpress.XtraCharts.Series.ArgumentText(x.Argument))).Distinct().ToList();
            double max = Math.Max(points.SelectMany(p => p).Select(p => p.Value).DefaultIfEmpty(0).Max(), 0);
            double min = Math.Min(points.SelectMany(p => p).Select(p => p.Value).DefaultIfEmpty(0).Min(), 0);
            double range = max - min == 0 ? 1 : max - min;
            Rectangle plot = new Rectangle(bounds.Left + 50, bounds.Top + 24, Math.Max(bounds.Width - 70, 10), Math.Max(bounds.Height - 64, 10));
            graphics.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);
            int zeroY = plot.Bottom - (int)((0 - min) / range * plot.Height);
            graphics.DrawLine(Pens.Black, plot.Left, zeroY, plot.Right, zeroY);
            graphics.DrawString(max.ToString("N0"), Font, Brushes.Black, bounds.Left + 2, plot.Top - 6);
            graphics.DrawString(min.ToString("N0"), Font, Brushes.Black, bounds.Left + 2, plot.Bottom - 6);
            float slot = arguments.Count == 0 ? plot.Width : (float)plot.Width / arguments.Count;
            for (int a = 0; a < arguments.Count; a++)
            {
                graphics.DrawString(arguments[a], Font, Brushes.Black, new RectangleF(plot.Left + a * slot, plot.Bottom + 4, slot, Font.Height * 2),
                    new StringFormat { Alignment = StringAlignment.Center });
            }
            for (int s = 0; s < series.Count; s++)
            {
                Color color = PALETTE[s % PALETTE.Length];
                List<PointF> line = new List<PointF>();
                foreach (SeriesPoint point in points[s])
                {
                    int a = arguments.IndexOf(DevExpress.XtraCharts.Series.ArgumentText(point.Argument));
                    float y = plot.Bottom - (float)((point.Value - min) / range * plot.Height);
                    if (series[s].View == ViewType.Bar)
                    {
                        float width = slot * 0.8f / series.Count;
                        float x = plot.Left + a * slot + slot * 0.1f + s * width;
                        using (Brush brush = new SolidBrush(color))
                        {
                            graphics.FillRectangle(brush, x, Math.Min(y, zeroY), Math.Max(width - 1, 1), Math.Abs(zeroY - y));
                        }
                    }
                    else
                    {
                        line.Add(new PointF(plot.Left + a * slot + slot / 2, y));
                    }
                }
                if (line.Count > 1)
                {
                    using (Pen pen = new Pen(color, 2))
                    {
                        graphics.DrawLines(pen, line.ToArray());
                    }
                }
                using (Brush brush = new SolidBrush(color))
                {
                    graphics.FillRectangle(brush, plot.Right - 110, bounds.Top + 4 + s * (Font.Height + 2), 10, 10);
                }
                graphics.DrawString(series[s].Name, Font, Brushes.Black, plot.Right - 96, bounds.Top + 2 + s * (Font.Height + 2));
            }
        }

        private void DrawPie(Graphics graphics, Rectangle bounds, List<SeriesPoint> points)
        {
            double total = points.Sum(p => Math.Abs(p.Value));
            int size = Math.Max(Math.Min(bounds.Width - 160, bounds.Height - 20), 10);
            Rectangle pie = new Rectangle(bounds.Left + 10, bounds.Top + 10, size, size);
            float start = 0;
            for (int i = 0; i < points.Count && total > 0; i++)
            {
                float sweep = (float)(Math.Abs(points[i].Value) / total * 360);
                using (Brush brush = new SolidBrush(PALETTE[i % PALETTE.Length]))
                {
                    graphics.FillPie(brush, pie, start, sweep);
                    graphics.FillRectangle(brush, pie.Right + 10, pie.Top + i * (Font.Height + 2), 10, 10);
                }
                graphics.DrawString(DevExpress.XtraCharts.Series.ArgumentText(points[i].Argument), Font, Brushes.Black, pie.Right + 24, pie.Top + i * (Font.Height + 2) - 2);
                start += sweep;
            }
        }

        #endregion

        #region Export

        private Bitmap RenderImage()
        {
            Bitmap image = new Bitmap(Math.Max(Width, 200), Math.Max(Height, 150));
            using (Graphics graphics = Graphics.FromImage(image))
            {
                DrawChart(graphics, new Rectangle(Point.Empty, image.Size));
            }
            return image;
        }

        public void ExportToImage(string filePath, ImageFormat format)
        {
            using (Bitmap image = RenderImage())
            {
                image.Save(filePath, format);
            }
        }

        public void ExportToPdf(string filePath)
        {
            // The PDF gets a bitmap of the chart as drawn above, at least 200 by 150 pixels, while
            // DevExpress exports the chart through its printing system.
            using (Bitmap image = RenderImage())
            {
                StandInExport.WritePdf(filePath, image);
            }
        }

        /// <summary>Writes a row for each point of each series: series, argument, value.</summary>
        public void ExportToXlsx(string filePath)
        {
            // DevExpress puts a picture of the chart into the workbook, while this stub writes the
            // point values as rows instead.
            List<object[]> rows = new List<object[]>();
            rows.Add(new object[] { "Series", "Argument", "Value" });
            foreach (Series series in Series)
            {
                rows.AddRange(series.Points.Select(p => new object[] { series.Name, p.Argument, p.Value }));
            }
            StandInExport.WriteXlsx(filePath, rows);
        }

        #endregion
    }
}
