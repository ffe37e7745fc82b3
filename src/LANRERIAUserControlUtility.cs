/*
 * Static helpers for WinForms and DevExpress screens. They size a ListView or a table-layout panel
 * from their contents, and convert horizontal alignment between the WinForms and DevExpress enums.
 * They export a grid or tree list to Excel, PDF or CSV under a file name asked from the user, find
 * the inner active control of nested user controls, and hide child controls while relaxing their
 * validation. They also build report grid, tree and pivot controls with fixed settings. The only
 * shared state is StopValidationAsFormClosing, which the static constructor starts at false.
 */
namespace JalroNix
{
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Views.Card;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraLayout;
    using DevExpress.XtraPivotGrid;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraWizard;
    using LANRERIASoftUtility;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;

    public static class LANRERIAUserControlUtility
    {
        static LANRERIAUserControlUtility()
        {
            StopValidationAsFormClosing = false;
        }

        /// <summary>
        /// Sets the height of the list view.
        /// </summary>
        /// <param name="ctrlListView"></param>
        /// <param name="iMaxVisibleRows"></param>
        /// <param name="iMinVisibleRows"></param>
        /// <param name="minimumHeight"></param>
        /// <returns></returns>
        public static int SetListViewHeight(System.Windows.Forms.ListView ctrlListView, int iMaxVisibleRows, int iMinVisibleRows, out int minimumHeight)
        {
            // Rows are capped at iMaxVisibleRows, else one row beyond the item count is allowed,
            // and height is 20 plus item height times rows, raised to the minimum if lower.
            // Example: 3 items of height 17, max 10, min 5 gives 4 rows and 20 + 68 = 88; the
            // minimum is 20 + 85 = 105, so 105 is set and returned. The minimum is also handed
            // back through minimumHeight.
            minimumHeight = 0;

            int totalVisibleRows = 0;
            // When the item count equals iMaxVisibleRows the else branch runs, giving Count + 1
            // rows, one more than the cap.
            if (iMaxVisibleRows < ctrlListView.Items.Count)
            {
                totalVisibleRows = iMaxVisibleRows;
            }
            else
            {
                totalVisibleRows = ctrlListView.Items.Count + 1;
            }
            int iItemHeight = 0;
            int iBorderSpace = 0;

            iBorderSpace = 20; //space for Caption bar and borders

            // With no items there is no first row to measure, so a 20-pixel row is assumed and the
            // empty list still gets one row plus borders.
            if (ctrlListView.Items.Count > 0)
                iItemHeight = ctrlListView.Items[0].Bounds.Height;
            else
                iItemHeight = 20;

            ctrlListView.Height = iBorderSpace + iItemHeight * totalVisibleRows;

            minimumHeight = iBorderSpace + iItemHeight * iMinVisibleRows;

            if (ctrlListView.Height < minimumHeight)
            {
                ctrlListView.Height = minimumHeight;
            }

            return ctrlListView.Height;
        }

        /// <summary>
        /// Left becomes Near, Center stays Center, Right becomes Far; any other value falls back to
        /// Near.
        /// </summary>
        public static DevExpress.Utils.HorzAlignment GetDevXAlignForWindowsAlign(System.Windows.Forms.HorizontalAlignment horzAlign)
        {
            switch (horzAlign)
            {
                case HorizontalAlignment.Left:
                    return DevExpress.Utils.HorzAlignment.Near;
                case HorizontalAlignment.Center:
                    return DevExpress.Utils.HorzAlignment.Center;
                case HorizontalAlignment.Right:
                    return DevExpress.Utils.HorzAlignment.Far;
                default:
                    break;
            }

            return DevExpress.Utils.HorzAlignment.Near;
        }

        /// <summary>
        /// Only the horizontal part of the alignment counts: the three Center values give Center,
        /// the three Right values give Far, and all Left values or unknown ones give Near.
        /// </summary>
        public static DevExpress.Utils.HorzAlignment GetDevXAlignForWindowsAlign(ContentAlignment alignment)
        {
            switch (alignment)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    return DevExpress.Utils.HorzAlignment.Center;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    return DevExpress.Utils.HorzAlignment.Far;
                default:
                    break;
            }

            return DevExpress.Utils.HorzAlignment.Near;
        }

        /// <summary>
        /// GetWindowsAlignForDevExpressAlign
        /// </summary>
        /// <param name="horzAlign"></param>
        /// <returns></returns>
        public static System.Windows.Forms.HorizontalAlignment GetWindowsAlignForDevExpressAlign(DevExpress.Utils.HorzAlignment horzAlign)
        {
            // Reverse of the mappings above: Center and Far map back, while Near and every other
            // value give Left.
            switch (horzAlign)
            {
                case DevExpress.Utils.HorzAlignment.Center:
                    return HorizontalAlignment.Center;
                case DevExpress.Utils.HorzAlignment.Far:
                    return HorizontalAlignment.Right;
                default:
                    break;
            }

            return HorizontalAlignment.Left;
        }

        /// <summary>
        /// Returns false for a null grid or when no usable file name comes back, and true after
        /// writing the file. Print AutoWidth is switched off for the export and put back on both
        /// the no-file path and the success path. If an export call throws, the wait cursor and
        /// AutoWidth are left as set here.
        /// </summary>
        public static bool ExportToFile(LANRERIADataGridControl gridControl, LANRERIAGridContextMenu fileType)
        {
            if (gridControl == null)
            {
                return false;
            }
            bool isGridViewAutoWidth = false;
            isGridViewAutoWidth = gridControl.GridView.OptionsPrint.AutoWidth;
            // Turning AutoWidth off keeps the export from stretching or squeezing columns to the
            // page width.
            gridControl.GridView.OptionsPrint.AutoWidth = false;

            string fileName = string.Empty;
            // A fileType outside the three export values leaves fileName empty, so the method
            // restores AutoWidth and returns false below without asking for a file.
            switch (fileType)
            {
                case LANRERIAGridContextMenu.ExportToExcel:
                    fileName = FCAUIUtility.GetSaveFilenameFromUser(LANRERIAFileTypes.Excel);
                    break;
                case LANRERIAGridContextMenu.ExportToPDF:
                    fileName = FCAUIUtility.GetSaveFilenameFromUser(LANRERIAFileTypes.PDF);
                    break;
                case LANRERIAGridContextMenu.ExportToCSV:
                    fileName = FCAUIUtility.GetSaveFilenameFromUser(LANRERIAFileTypes.CSV);
                    break;
            }

            // Empty or whitespace-only names stop the export; AutoWidth is restored before
            // returning so the grid's print setting is unchanged.
            if (string.IsNullOrWhiteSpace(fileName))
            {
                gridControl.GridView.OptionsPrint.AutoWidth = isGridViewAutoWidth;
                return false;
            }

            Cursor.Current = Cursors.WaitCursor;


            switch (fileType)
            {
                case LANRERIAGridContextMenu.ExportToExcel:
                    gridControl.ExportToXlsx(fileName);
                    break;
                case LANRERIAGridContextMenu.ExportToPDF:
                    gridControl.ExportToPdf(fileName);
                    break;
                case LANRERIAGridContextMenu.ExportToCSV:
                    // CSV goes through the text exporter with a comma separator;
                    // TextExportMode.Text writes cells as their displayed text rather than raw
                    // values.
                    TextExportOptions csvOptions = new TextExportOptions();
                    csvOptions.Separator = ",";
                    csvOptions.TextExportMode = TextExportMode.Text;
                    gridControl.ExportToText(fileName, csvOptions);
                    break;
            }

            Cursor.Current = Cursors.Default;
            gridControl.GridView.OptionsPrint.AutoWidth = isGridViewAutoWidth;
            return true;
        }

        /// <summary>
        /// Same flow as the grid overload, reading and restoring OptionsPrint.AutoWidth on the tree
        /// list itself.
        /// </summary>
        public static bool ExportToFile(TreeList treeList, LANRERIAGridContextMenu fileType)
        {
            if (treeList == null)
            {
                return false;
            }
            bool isGridViewAutoWidth = false;
            isGridViewAutoWidth = treeList.OptionsPrint.AutoWidth;
            treeList.OptionsPrint.AutoWidth = false;

            string fileName = string.Empty;
            switch (fileType)
            {
                case LANRERIAGridContextMenu.ExportToExcel:
                    fileName = FCAUIUtility.GetSaveFilenameFromUser(LANRERIAFileTypes.Excel);
                    break;
                case LANRERIAGridContextMenu.ExportToPDF:
                    fileName = FCAUIUtility.GetSaveFilenameFromUser(LANRERIAFileTypes.PDF);
                    break;
                case LANRERIAGridContextMenu.ExportToCSV:
                    fileName = FCAUIUtility.GetSaveFilenameFromUser(LANRERIAFileTypes.CSV);
                    break;
            }

            if (string.IsNullOrWhiteSpace(fileName))
            {
                treeList.OptionsPrint.AutoWidth = isGridViewAutoWidth;
                return false;
            }

            Cursor.Current = Cursors.WaitCursor;


            switch (fileType)
            {
                case LANRERIAGridContextMenu.ExportToExcel:
                    treeList.ExportToXlsx(fileName);
                    break;
                case LANRERIAGridContextMenu.ExportToPDF:
                    treeList.ExportToPdf(fileName);
                    break;
                case LANRERIAGridContextMenu.ExportToCSV:
                    TextExportOptions csvOptions = new TextExportOptions();
                    csvOptions.Separator = ",";
                    csvOptions.TextExportMode = TextExportMode.Text;
                    treeList.ExportToText(fileName, csvOptions);
                    break;
            }

            Cursor.Current = Cursors.Default;
            treeList.OptionsPrint.AutoWidth = isGridViewAutoWidth;
            return true;
        }

        public static Control GetLANRERIABasicTypeControlInCompositeControl(LANRERIAUserControl ctrl)
        {
            // A null ctrl returns null, and a ctrl with no active control returns ctrl itself.
            Control finalCtrlToReturn = ctrl;

            if (ctrl == null)
            {
                return finalCtrlToReturn;
            }

            // IsSubclassOf is strict, so an active control whose type is exactly
            // LANRERIAUserControl is not recursed into and falls to the parent walk below.
            // Recursion follows nested user controls down to the innermost one that holds focus.
            if (ctrl.ActiveControl != null && ctrl.ActiveControl.GetType().IsSubclassOf(typeof(LANRERIAUserControl)))
            {
                return GetLANRERIABasicTypeControlInCompositeControl((LANRERIAUserControl)ctrl.ActiveControl);
            }
            else if (ctrl.ActiveControl != null)
            {
                Control ctrlToCompare = ctrl.ActiveControl;
                // The walk starts at the active control itself and climbs through Parent without
                // stopping at ctrl, so it can return ctrl or one of its ancestors. If no control
                // on the chain implements IFCAUserControl, ctrl is returned.
                while (ctrlToCompare != null && !(typeof(IFCAUserControl).IsAssignableFrom(ctrlToCompare.GetType())))
                {
                    ctrlToCompare = ctrlToCompare.Parent;
                }

                if (ctrlToCompare != null)
                {
                    finalCtrlToReturn = ctrlToCompare;
                }
            }

            return finalCtrlToReturn;
        }

        public static void SetChildControlVisibleFalseAndNoValidate(Control parentControl)
        {
            if (parentControl == null)
            {
                return;
            }

            // Only direct children are visited; controls nested deeper keep their settings.
            foreach (Control ctrl in parentControl.Controls)
            {
                if (typeof(IFCAUserControl).IsAssignableFrom(ctrl.GetType()))
                {
                    ((IFCAUserControl)ctrl).LANRERIAVisibility = false;
                }
                // Exact type checks are used, so subclasses of LANRERIATextList or LANRERIATextBox
                // are not switched to no-validation, though they are still hidden if they
                // implement IFCAUserControl.
                if (ctrl.GetType() == typeof(LANRERIATextList))
                {
                    ((LANRERIATextList)ctrl).TextListMode = LANRERIATextList.LANRERIATextListMode.NoValidate;
                }
                else if (ctrl.GetType() == typeof(LANRERIATextBox))
                {
                    ((LANRERIATextBox)ctrl).IsNullAllow = true;
                }
            }
        }

        /// <summary>
        /// It will remove blank row and set size of panel according to tlpMain tableLayoutPanel size. 
        /// Need to call this function at the end when all child Ctrls are set visible.
        /// </summary>
        public static void SetPanelSizeForTableLayout(LANRERIAUserControl userControlPanel, LANRERIATableLayoutPanel tlpMain)
        {
            if (userControlPanel == null || tlpMain == null)
            {
                return;
            }

            // Runs before the row heights are summed, so the total covers only the rows left after
            // RemoveBlankRow.
            tlpMain.RemoveBlankRow();

            float iPanelHeight = 0;
            // Each RowStyle Height is added as a plain number whatever its SizeType, so a Percent
            // row of 100 adds 100. Example: rows 20, 20, 20, 20, 25 and a 100 percent row sum to
            // 205.
            for (int i = 0; i < tlpMain.RowStyles.Count; i++)
            {
                iPanelHeight += tlpMain.RowStyles[i].Height;
            }

            //Minimum height of 180 if a visible text list is in the panel
            foreach (Control ctrl in tlpMain.Controls)
            {
                // A visible LANRERIATextList of this exact type lifts the height to at least 180.
                // The break fires only after that raise; if the sum is already 180 or more, the
                // loop just runs on without changing anything.
                if (ctrl.GetType() == typeof(LANRERIATextList) && ((LANRERIATextList)ctrl).LANRERIAVisibility)
                {
                    if (iPanelHeight < 180)
                    {
                        iPanelHeight = 180;

                        break;
                    }
                }
            }

            float iPanelWidth = 0;
            // Widths are summed the same way, so three Percent columns of 50, 25 and 25 add 100.
            for (int i = 0; i < tlpMain.ColumnStyles.Count; i++)
            {
                iPanelWidth += tlpMain.ColumnStyles[i].Width;
            }

            #region set size according to table layout size

            // Fractions are cut off by the int casts. Example: width 100 and height 205 give a
            // size of 112 by 223.
            userControlPanel.Size = new System.Drawing.Size((int)iPanelWidth + 12, (int)iPanelHeight + 18); //12 and 18 are margin fix

            #endregion
        }

        public static LANRERIAReportTreeView CreateTreeviewObjectForReport()
        {
            #region Treeview GridControl

            // The settings are applied between BeginInit and EndInit so the control takes them as
            // one batch. Location and Size have no effect once the fill dock lays it out in a
            // parent. Cells are read-only, print styles are used, and each tree level is indented
            // 12 pixels.
            LANRERIAReportTreeView mainTreeGrid = new LANRERIAReportTreeView();
            ((System.ComponentModel.ISupportInitialize)(mainTreeGrid)).BeginInit();

            mainTreeGrid.Dock = DockStyle.Fill;
            mainTreeGrid.Location = new Point(0, 60);
            mainTreeGrid.Name = "mainTreeGrid";
            mainTreeGrid.OptionsBehavior.Editable = false;
            mainTreeGrid.OptionsPrint.UsePrintStyles = true;
            mainTreeGrid.Size = new Size(350, 297);
            mainTreeGrid.TabIndex = 3;
            mainTreeGrid.TreeLevelWidth = 12;

            ((System.ComponentModel.ISupportInitialize)(mainTreeGrid)).EndInit();

            #endregion

            return mainTreeGrid;
        }

        public static LANRERIAReportPivotChart CreatePivotviewObjectForReport()
        {
            #region Pivotview GridControl

            // A bare pivot chart filling its parent; any further setup is left to the caller.
            LANRERIAReportPivotChart mainPivotChart = new LANRERIAReportPivotChart();

            ((System.ComponentModel.ISupportInitialize)(mainPivotChart)).BeginInit();

            mainPivotChart.Dock = DockStyle.Fill;
            mainPivotChart.Location = new Point(0, 0);
            mainPivotChart.Name = "mainPivotChart";

            ((System.ComponentModel.ISupportInitialize)(mainPivotChart)).EndInit();
            #endregion

            return mainPivotChart;
        }

        /// <summary>
        /// Create Gridview And AdvanceBandView object for report
        /// </summary>
        /// <returns></returns>
        public static LANRERIAReportGridView CreateGridviewObjectForReport(LANRERIADataReportViewClientType viewClientType)
        {
            #region GridControl

            // Builds one grid control holding an advanced banded view, a plain banded view and a
            // card view, all inside the same BeginInit/EndInit batch.
            LANRERIAReportGridView mainReportGrid = new LANRERIAReportGridView();

            LANRERIAReportAdvBandedGridView advBandedGridView = new LANRERIAReportAdvBandedGridView();
            LANRERIAReportBandedGridView bandedGridView = new LANRERIAReportBandedGridView();

            // 
            // mainReportGrid
            // 
            ((System.ComponentModel.ISupportInitialize)(mainReportGrid)).BeginInit();

            ((System.ComponentModel.ISupportInitialize)(advBandedGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bandedGridView)).BeginInit();

            LANRERIAReportCardView lanreriaReportCardView = new LANRERIAReportCardView();
            ((System.ComponentModel.ISupportInitialize)(lanreriaReportCardView)).BeginInit();

            mainReportGrid.DataMember = null;
            mainReportGrid.Dock = DockStyle.Fill;
            mainReportGrid.Location = new Point(0, 0);
            // The advanced banded view is the main view from the start, so it stays the main view
            // for any viewClientType the switch below does not handle.
            mainReportGrid.MainView = advBandedGridView;
            mainReportGrid.Name = "mainReportGrid";

            // All three views are registered on the grid so any of them can be made MainView here
            // or later.
            mainReportGrid.ViewCollection.AddRange(new BaseView[] { advBandedGridView, bandedGridView, lanreriaReportCardView });

            //
            // advBandedGridView
            // 
            advBandedGridView.GridControl = mainReportGrid;
            // No indent for grouping levels, and the footer context menu is off; the plain banded
            // view gets the same two settings below.
            advBandedGridView.LevelIndent = 0;
            advBandedGridView.Name = "advBandedGridView";
            advBandedGridView.OptionsMenu.EnableFooterMenu = false;

            // Only the advanced banded view gets a band here; the plain banded view is left with
            // none.
            GridBand gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            advBandedGridView.Bands.Add(gridBand1);

            //
            // bandedGridView
            // 
            bandedGridView.GridControl = mainReportGrid;
            bandedGridView.LevelIndent = 0;
            bandedGridView.Name = "bandedGridView";
            bandedGridView.OptionsMenu.EnableFooterMenu = false;

            ((System.ComponentModel.ISupportInitialize)(mainReportGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(advBandedGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bandedGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lanreriaReportCardView)).EndInit();

            // GridView selects the plain banded view, not a grid view type, and CardView selects
            // the card view. Every other value keeps the advanced banded view.
            switch (viewClientType)
            {
                case LANRERIADataReportViewClientType.BandedView:
                    mainReportGrid.MainView = advBandedGridView;
                    break;
                case LANRERIADataReportViewClientType.GridView:
                    mainReportGrid.MainView = bandedGridView;
                    break;
                case LANRERIADataReportViewClientType.CardView:
                    mainReportGrid.MainView = lanreriaReportCardView;
                    break;
                default:
                    break;
            }

            #endregion

            return mainReportGrid;
        }

        /// <summary>
        /// Holds false from the static constructor until a caller sets it.
        /// </summary>
        public static bool StopValidationAsFormClosing { get; set; }
    }

}
