using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using SmartAssembly.Attributes;
using DevExpress.XtraCharts;
using System.ComponentModel.Design;
using LANRERIASoftUtility;
using System.Drawing.Imaging;
using DevExpress.XtraCharts.Printing;

namespace JalroNix
{
    /// <summary>
    /// Chart control with a built-in export context menu, label-linked visibility, and helpers that
    /// add summarised series from a DataTable source.
    /// </summary>
    [ToolboxBitmap(typeof(DevExpress.XtraCharts.ChartControl), "Button.bmp")]
    public class LANRERIAChart : DevExpress.XtraCharts.ChartControl, IFCAUserControl
    {
        /// <summary>
        /// This enum will display the context menu options of LANRERIAChart.
        /// 
        /// ExportToExcel : This option could allow user to Export chart data to Excel file (xlsx).
        /// ExportToPDF   : This option could allow user to Export chart data to PDF file (pdf).
        /// ExportToImage : This option could allow user to Export chart data to image file (jpeg).
        /// </summary>
        [DoNotObfuscate]
        [DoNotObfuscateType]
        public enum LANRERIAChartContextMenu
        {
            ExportToExcel,
            ExportToPDF,
            ExportToImage
        }

        #region "FIELD"
        private LANRERIALabel m_ControlLabel;
        private ContextMenu m_ChartContextMenu;
        private bool m_LANRERIAVisibility = true;
        #endregion

        #region "CUSTOM PROPERTY"
        /// <summary>
        /// This property is to set visibility of the both LANRERIAControl and LANRERIALabel.
        /// </summary>
        [Browsable(false), DefaultValue(true)]
        public bool LANRERIAVisibility
        {
            get => m_LANRERIAVisibility;

            set
            {
                if (m_LANRERIAVisibility != value)
                {
                    this.Visible = value;
                    m_LANRERIAVisibility = value;
                }
                if (m_ControlLabel != null)
                {
                    m_ControlLabel.LANRERIAVisibility = value;
                }
            }
        }

        /// <summary>
        /// This property is to set visibility of the LANRERIAControl that is attach to this FCAlable.
        /// </summary>
        [Browsable(false), DefaultValue(null)]
        public LANRERIALabel ControlLabel
        {
            get => m_ControlLabel;

            set
            {
                m_ControlLabel = value;
                LANRERIAVisibility = LANRERIAVisibility;
            }
        }

        /// <summary>
        /// Property is to control the send key setting.
        /// <br />
        /// FALSE:  A SendKeys would process forward and backward for the key Enter.
        /// TRUE:   Suppress any process and the event would be handle by user.
        /// </summary>
        [Browsable(false), DefaultValue(false)]
        public bool SupressSendTabKey { get; set; }

        /// <summary>
        /// Allow user to set unique name for this control, useful for identify controls
        /// in SupportLib.LANRERIAFocusUserControl,
        /// </summary>
        [Browsable(false), DefaultValue("")]
        public string ControlUniqueName { get; set; }

        /// <summary>
        /// Indicate the contain data type of this user control. Setable, this allow user control to auto check the user input from within
        /// without need for user to do event handle.
        /// </summary>
        [Browsable(true), DefaultValue(LANRERIADataType.None)]
        public LANRERIADataType DataType { get; set; }

        #endregion

        #region "CONSTRUCTOR"
        public LANRERIAChart()
        {
            ConfigureComponent();
        }
        #endregion

        #region "METHOD"
        private void ConfigureComponent()
        {
            LANRERIAVisibility = true;
            ControlLabel = null;

            SupressSendTabKey = false;
            ControlUniqueName = "";
            DataType = LANRERIADataType.None;

            m_ChartContextMenu = new ContextMenu();
            List<MenuItem> menuItemList = new List<MenuItem>();
            // Adds one menu item per enum name, in declaration order. Tag holds the enum value and
            // Name the enum name, and the text is looked up by that name under the
            // "LANRERIAChartContextMenu" group. A new enum member appears here automatically, but
            // it also needs a case in ExportToFile; otherwise no path is requested and the export
            // returns false.
            foreach(string enumValue in Enum.GetNames(typeof(LANRERIAChartContextMenu)))
            {
                MenuItem newItem = new MenuItem();
                newItem.Text = LANRERIASoftUtility.LANRERIAResourceUtility.GetStringValue(string.Empty, enumValue, "LANRERIAChartContextMenu");
                newItem.Click += menuItem_Click;
                newItem.Tag = Enum.Parse(typeof(LANRERIAChartContextMenu), enumValue);
                newItem.Name = enumValue;
                menuItemList.Add(newItem);
            }
            m_ChartContextMenu.MenuItems.AddRange(menuItemList.ToArray());
            this.ContextMenu = m_ChartContextMenu;
            // On every rebind, automatic Y-axis scale breaks are switched on again, but only for
            // an XYDiagram.
            BoundDataChanged += LANRERIAChart_BoundDataChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Handlers are detached before the menu items are disposed, so a disposed item
                // keeps no reference back to this chart.
                BoundDataChanged -= LANRERIAChart_BoundDataChanged;
                if (m_ChartContextMenu != null)
                {
                    int len = m_ChartContextMenu.MenuItems.Count;
                    if (len > 0)
                    {
                        // Items are walked from last to first, and each one is disposed after its
                        // Click handler is removed.
                        for (int i = len - 1; i >= 0; i--)
                        {
                            MenuItem menuItem = m_ChartContextMenu.MenuItems[i];

                            menuItem.Click -= menuItem_Click;
                            menuItem.Dispose();
                        }
                    }

                    m_ChartContextMenu.Dispose();
                    m_ChartContextMenu = null;
                }
            }
            base.Dispose(disposing);
        }

        private void LANRERIAChart_BoundDataChanged(object sender, EventArgs e)
        {
            XYDiagram diagram = this.Diagram as XYDiagram;

            if (diagram != null)
            {
                if (!diagram.AxisY.AutoScaleBreaks.Enabled)
                {
                    diagram.AxisY.AutoScaleBreaks.Enabled = true;
                }
            }
        }

        /// <summary>
        /// This function would handle user on click the selected context menu item.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem_Click(object sender, EventArgs e)
        {
            MenuItem clickItem = sender as MenuItem;
            if (clickItem == null || clickItem.Tag == null)
            {
                return;
            }

            // The Tag is turned into a string and parsed back; this works because the Tag was set
            // from Enum.Parse of a member name.
            LANRERIAChartContextMenu selectedChartExport = (LANRERIAChartContextMenu)Enum.Parse(typeof(LANRERIAChartContextMenu), LANRERIAConvert.ToString(clickItem.Tag));
            ExportToFile(this, selectedChartExport);
        }

        #region "CUSTOM FUNCTION"
        /// <summary>
        /// This Function would create a series based the source passed.
        /// </summary>
        /// <param name="seriesName"></param>
        /// <param name="dataGroupField"></param>
        /// <param name="dataValueField"></param>
        /// <param name="summaryType"></param>
        /// <param name="viewType"></param>
        public void AddSeries(string seriesName, string dataGroupField, string dataValueField, LANRERIASummaryType summaryType, ViewType viewType)
        {
            // Returns silently in these cases: there is no data source, the source is not a
            // DataTable, either field is blank or not a column, or both fields name the same
            // column. The name comparison ignores case, so "Amount" and "amount" are rejected.
            if (DataSource == null) { return; }
            System.Data.DataTable sourceData = this.DataSource as System.Data.DataTable;

            if (string.IsNullOrWhiteSpace(dataGroupField) || string.IsNullOrWhiteSpace(dataValueField) || sourceData == null || sourceData.Columns[dataGroupField] == null || sourceData.Columns[dataValueField] == null || string.Compare(dataGroupField, dataValueField, true) == 0)
            {
                return;
            }

            Series newSeries = new Series(seriesName, viewType);
            newSeries.ArgumentDataMember = dataGroupField;
            if (sourceData.Columns[dataGroupField].DataType == typeof(DateTime))
            {
                newSeries.ArgumentScaleType = ScaleType.DateTime;
            }
            newSeries.ValueDataMembers.AddRange(new string[] { dataValueField });
            // The series is added before the diagram check, so a diagram that is not an XYDiagram
            // still gets the series, but without summary or axis settings.
            this.Series.Add(newSeries);

            XYDiagram diagram = this.Diagram as XYDiagram;
            if (diagram == null) { return; } //Ignore below if can't convert, cannot set below property.
            // Non-date arguments aggregate through a summary expression built from the column name
            // in brackets. For example, "Amount" with Total becomes "SUM([Amount])". Count ignores
            // the value column, and any other summary type sets no function.
            if (newSeries.ArgumentScaleType != ScaleType.DateTime)
            {
                switch (summaryType)
                {
                    case LANRERIASummaryType.Average:
                        newSeries.SummaryFunction = "AVERAGE([" + dataValueField + "])";
                        break;
                    case LANRERIASummaryType.Total:
                        newSeries.SummaryFunction = "SUM([" + dataValueField + "])";
                        break;
                    case LANRERIASummaryType.Max:
                        newSeries.SummaryFunction = "MAX([" + dataValueField + "])";
                        break;
                    case LANRERIASummaryType.Min:
                        newSeries.SummaryFunction = "MIN([" + dataValueField + "])";
                        break;
                    case LANRERIASummaryType.Count:
                        newSeries.SummaryFunction = "COUNT()";
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Date arguments are grouped by month on the shared X axis, which affects every
                // series on it. Only Average and Total change the scale mode; Max, Min and Count
                // leave the axis in whatever mode it already had.
                if(diagram.AxisX.DateTimeMeasureUnit != DateTimeMeasurementUnit.Month)
                {
                    diagram.AxisX.DateTimeMeasureUnit = DateTimeMeasurementUnit.Month;
                }

                switch (summaryType)
                {
                    case LANRERIASummaryType.Average:
                        diagram.AxisX.DateTimeScaleMode = DateTimeScaleMode.AutomaticAverage;
                        break;
                    case LANRERIASummaryType.Total:
                        diagram.AxisX.DateTimeScaleMode = DateTimeScaleMode.AutomaticIntegral;
                        break;
                    case LANRERIASummaryType.Max:
                        break;
                    case LANRERIASummaryType.Min:
                        break;
                    case LANRERIASummaryType.Count:
                        break;
                    default:
                        break;
                }
            }

            // Scale breaks are enabled here as well as on rebind, so a series added after binding
            // also gets them.
            diagram.AxisY.AutoScaleBreaks.Enabled = true;

        }

        /// <summary>
        /// Returns false for a null chart, or when the save prompt gives back an empty or
        /// whitespace path, which is how a cancelled dialog arrives. Otherwise it returns true
        /// after the export. The target may be any ChartControl, not only this one.
        /// </summary>
        public bool ExportToFile(DevExpress.XtraCharts.ChartControl chartControl, LANRERIAChartContextMenu fileType)
        {
            if (chartControl == null) { return false; }

            string saveFilePath = string.Empty;
            switch (fileType)
            {
                case LANRERIAChartContextMenu.ExportToExcel:
                    saveFilePath = FCAUIUtility.GetSaveFilenameFromUser(LANRERIAFileTypes.Excel);
                    break;
                case LANRERIAChartContextMenu.ExportToPDF:
                    saveFilePath = FCAUIUtility.GetSaveFilenameFromUser(LANRERIAFileTypes.PDF);
                    break;
                case LANRERIAChartContextMenu.ExportToImage:
                    saveFilePath = FCAUIUtility.GetSaveFilenameFromUser(LANRERIAFileTypes.Image);
                    break;
            }

            //Cancel from display
            if (string.IsNullOrWhiteSpace(saveFilePath)) { return false; }

            // Zoom is set on the passed chart and stays set after the export.
            chartControl.OptionsPrint.SizeMode = PrintSizeMode.Zoom;
            Cursor.Current = Cursors.WaitCursor;

            switch (fileType)
            {
                case LANRERIAChartContextMenu.ExportToExcel:
                    chartControl.ExportToXlsx(saveFilePath);
                    break;
                case LANRERIAChartContextMenu.ExportToPDF:
                    chartControl.ExportToPdf(saveFilePath);
                    break;
                case LANRERIAChartContextMenu.ExportToImage:
                    chartControl.ExportToImage(saveFilePath, ImageFormat.Jpeg);
                    break;
            }

            Cursor.Current = Cursors.Default;
            return true;
        }

        /// <summary>
        /// Clears the data and all series; for an XYDiagram it also empties the Panes and
        /// SecondaryAxesY collections so axes and panes from earlier series do not remain.
        /// </summary>
        public void ResetControl()
        {
            this.DataSource = null;
            this.Series.Clear();

            XYDiagram diagram = this.Diagram as XYDiagram;
            if (diagram != null)
            {
                diagram.Panes.Clear();
                diagram.SecondaryAxesY.Clear();
            }
        }

        /// <summary>
        /// This function will return DefaultPane of Current Chart Diagram Style (XYDiagram, GanttDiagram, SwiftPlotDiagram...)
        /// This object of returned can then manipulate the information of pane left, right bottom, top, and color
        /// </summary>
        /// <returns></returns>
        public XYDiagramDefaultPane GetXYDefaultPaneBorder()
        {
            XYDiagram diagram = this.Diagram as XYDiagram;
            GanttDiagram gantDiagram = this.Diagram as GanttDiagram;
            SwiftPlotDiagram spDiagram = this.Diagram as SwiftPlotDiagram;
            XYDiagram2D xyDiagram2d = this.Diagram as XYDiagram2D;

            // The first cast that succeeds decides which default pane is returned; any other
            // diagram type yields null, so callers must check for null.
            if(diagram != null) { return diagram.DefaultPane; }
            else if (gantDiagram != null) { return gantDiagram.DefaultPane; }
            else if (spDiagram != null) { return spDiagram.DefaultPane; }
            else if (xyDiagram2d != null) { return xyDiagram2d.DefaultPane; }

            return null;
        }
        #endregion
        #endregion
    }
}
