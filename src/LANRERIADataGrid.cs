using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using System.Drawing;

namespace JalroNix
{
    /// <summary>
    /// Registrator for the data grid view.
    /// </summary>
    public class LANRERIADataGridViewInfoRegistrator : GridInfoRegistrator
    {
        /// <summary>
        /// Name string for LANRERIADataGridView
        /// </summary>
        public override string ViewName
        {
            // This name must stay equal to LANRERIADataGridView.GRID_VIEW_NAME, because the grid
            // pairs a view with its registrator by matching ViewName.
            get { return "LANRERIADataGridView"; }
        }

        /// <summary>
        /// Create LANRERIA Data Grid View
        /// </summary>
        public override BaseView CreateView(GridControl grid)
        {
            return new LANRERIADataGridView(grid);
        }

        /// <summary>
        /// Create LANRERIA Data Grid Painter
        /// </summary>
        public override BaseViewPainter CreatePainter(BaseView view)
        {
            // The "as" cast gives null for a view that is not a GridView, so the painter then
            // receives a null view.
            return new LANRERIADataGridViewPainter(view as DevExpress.XtraGrid.Views.Grid.GridView);
        }
    }

    /// <summary>
    /// Registrator for the data banded grid view.
    /// </summary>
    public class LANRERIADataBandedGridViewInfoRegistrator : BandedGridInfoRegistrator
    {
        /// <summary>
        /// Name string for LANRERIADataBandedGridView
        /// </summary>
        public override string ViewName
        {
            // This name must stay equal to LANRERIADataBandedGridView.BANDED_GRID_VIEW_NAME, which
            // the view returns as its ViewName.
            get { return "LANRERIADataBandedGridView"; }
        }

        /// <summary>
        /// Create LANRERIA Data Banded Grid View
        /// </summary>
        public override BaseView CreateView(GridControl grid)
        {
            return new LANRERIADataBandedGridView(grid);
        }

        /// <summary>
        /// Create LANRERIA Data Banded Grid Painter
        /// </summary>
        public override BaseViewPainter CreatePainter(BaseView view)
        {
            // The "as" cast gives null for a view that is not a BandedGridView.
            return new LANRERIADataBandedGridViewPainter(view as DevExpress.XtraGrid.Views.BandedGrid.BandedGridView);
        }
    }

    /// <summary>
    /// Data Grid View
    /// </summary>
    public class LANRERIADataGridView : DevExpress.XtraGrid.Views.Grid.GridView
    {
        /// <summary>
        /// Data Grid View Name
        /// </summary>
        public const string GRID_VIEW_NAME = "LANRERIADataGridView";

        /// <summary>
        /// Constructor
        /// </summary>
        public LANRERIADataGridView() : this(null) { }


        /// <summary>
        /// Constructor
        /// </summary>
        public LANRERIADataGridView(GridControl grid) : base(grid) { }


        /// <summary>
        /// View name string return
        /// </summary>
        protected override string ViewName
        {
            get
            {
                // Must match the ViewName of LANRERIADataGridViewInfoRegistrator, or the view will
                // not be linked to the painter.
                return GRID_VIEW_NAME;
            }
        }
    }

    /// <summary>
    /// Data Banded Grid View
    /// </summary>
    public class LANRERIADataBandedGridView : DevExpress.XtraGrid.Views.BandedGrid.BandedGridView
    {
        /// <summary>
        /// Data Banded Grid View Name
        /// </summary>
        public const string BANDED_GRID_VIEW_NAME = "LANRERIADataBandedGridView";

        /// <summary>
        /// Constructor
        /// </summary>
        public LANRERIADataBandedGridView() : this(null) { }


        /// <summary>
        /// Constructor
        /// </summary>
        public LANRERIADataBandedGridView(GridControl grid) : base(grid) { }


        /// <summary>
        /// View name string return
        /// </summary>
        protected override string ViewName
        {
            get
            {
                // Must match the ViewName of LANRERIADataBandedGridViewInfoRegistrator.
                return BANDED_GRID_VIEW_NAME;
            }
        }
    }

    /// <summary>
    /// Data Grid View Painter
    /// </summary>
    public class LANRERIADataGridViewPainter : DevExpress.XtraGrid.Views.Grid.Drawing.GridPainter
    {
        /// <summary>
        /// Data Grid View Painter
        /// </summary>
        public LANRERIADataGridViewPainter(DevExpress.XtraGrid.Views.Grid.GridView view) : base(view) { }


        /// <summary>
        /// Draw empty area row lines
        /// </summary>
        protected override void DrawRows(GridViewDrawArgs e)
        {
            // The base rows are painted first so that the empty-area lines are drawn on top of
            // them afterwards.
            base.DrawRows(e);
            DrawEmptyAreaLines(e);
        }

        /// <summary>
        /// Draw empty area row lines
        /// </summary>
        protected virtual void DrawEmptyAreaLines(GridViewDrawArgs e)
        {
            // Draws grid lines in the blank area below the last row, so empty space looks like
            // unfilled rows.
            var vr = e.ViewInfo.ViewRects;
            var er = vr.EmptyRows;
            // With no blank area below the rows, nothing is drawn.
            if (er.IsEmpty) return;
            var pen = LANRERIADataGridLinePen;
            // Default counts as shown, so lines only disappear when the option is explicitly
            // False.
            if (View.OptionsView.ShowVerticalLines == DefaultBoolean.True || View.OptionsView.ShowVerticalLines == DefaultBoolean.Default)
            {
                foreach (var colInfo in e.ViewInfo.ColumnsInfo)
                {
                    // Bounds.Right is one past the last pixel, so a column at X=0 with width 100
                    // gets its line at x=99.
                    var right = colInfo.Bounds.Right - 1;
                    // Only scrolling columns are clipped. Fixed columns always get their line. A
                    // scrolling column is skipped when its edge lies under the fixed-left area or
                    // within 3 pixels of the fixed-right area.
                    if (colInfo.Column == null || colInfo.Column.Fixed == DevExpress.XtraGrid.Columns.FixedStyle.None)
                    {
                        if (!vr.FixedLeft.IsEmpty)
                        {
                            if (right <= vr.FixedLeft.Right) continue;
                        }
                        if (!vr.FixedRight.IsEmpty)
                        {
                            if (right >= vr.FixedRight.Left - 3) continue;
                        }
                    }
                    e.Graphics.DrawLine(pen, right, er.Top, right, er.Bottom);
                }
                if (!vr.FixedRight.IsEmpty)
                {
                    // The left edge of the fixed-right area always gets a separator, whatever
                    // columns were drawn.
                    e.Graphics.DrawLine(pen, vr.FixedRight.Left - 1, er.Top, vr.FixedRight.Left - 1, er.Bottom);
                }
            }
            if (View.OptionsView.ShowHorizontalLines == DefaultBoolean.True || View.OptionsView.ShowHorizontalLines == DefaultBoolean.Default)
            {
                // Lines are spaced one MinRowHeight apart, starting one row below the top, and the
                // height must be positive for the loop to advance. With Top 200, height 20 and
                // Bottom 265, lines fall at 220, 240 and 260.
                int rowHeight = e.ViewInfo.MinRowHeight;
                int r = er.Top + rowHeight;
                while (r < er.Bottom)
                {
                    // Each line runs from the left of the empty area to one pixel before
                    // DataRectRight.X.
                    e.Graphics.DrawLine(pen, er.Left, r, vr.DataRectRight.X - 1, r);
                    r += rowHeight;
                }
            }
        }

        /// <summary>
        /// Pen for drawing data grid lines
        /// </summary>
        public static System.Drawing.Pen LANRERIADataGridLinePen = SystemPens.ControlLight;
    }

    /// <summary>
    /// Data Banded Grid View Painter
    /// </summary>
    public class LANRERIADataBandedGridViewPainter : DevExpress.XtraGrid.Views.BandedGrid.Drawing.BandedGridPainter
    {
        /// <summary>
        /// Data Banded Grid View Painter
        /// </summary>
        public LANRERIADataBandedGridViewPainter(DevExpress.XtraGrid.Views.BandedGrid.BandedGridView view) : base(view) { }


        /// <summary>
        /// Draw empty area row lines
        /// </summary>
        protected override void DrawRows(GridViewDrawArgs e)
        {
            // Same order as the plain grid painter: base rows first, then the empty-area lines on
            // top.
            base.DrawRows(e);
            DrawEmptyAreaLines(e);
        }

        /// <summary>
        /// Draw empty area row lines
        /// </summary>
        protected virtual void DrawEmptyAreaLines(GridViewDrawArgs e)
        {
            // Same rules as LANRERIADataGridViewPainter.DrawEmptyAreaLines; a change in one
            // belongs in the other.
            var vr = e.ViewInfo.ViewRects;
            var er = vr.EmptyRows;
            if (er.IsEmpty) return;
            // This class has its own static pen, so replacing the plain grid painter's pen does
            // not change banded grids.
            var pen = LANRERIADataGridLinePen;
            if (View.OptionsView.ShowVerticalLines == DefaultBoolean.True || View.OptionsView.ShowVerticalLines == DefaultBoolean.Default)
            {
                foreach (var colInfo in e.ViewInfo.ColumnsInfo)
                {
                    var right = colInfo.Bounds.Right - 1;
                    if (colInfo.Column == null || colInfo.Column.Fixed == DevExpress.XtraGrid.Columns.FixedStyle.None)
                    {
                        if (!vr.FixedLeft.IsEmpty)
                        {
                            if (right <= vr.FixedLeft.Right) continue;
                        }
                        if (!vr.FixedRight.IsEmpty)
                        {
                            if (right >= vr.FixedRight.Left - 3) continue;
                        }
                    }
                    e.Graphics.DrawLine(pen, right, er.Top, right, er.Bottom);
                }
                if (!vr.FixedRight.IsEmpty)
                {
                    e.Graphics.DrawLine(pen, vr.FixedRight.Left - 1, er.Top, vr.FixedRight.Left - 1, er.Bottom);
                }
            }
            if (View.OptionsView.ShowHorizontalLines == DefaultBoolean.True || View.OptionsView.ShowHorizontalLines == DefaultBoolean.Default)
            {
                int rowHeight = e.ViewInfo.MinRowHeight;
                int r = er.Top + rowHeight;
                while (r < er.Bottom)
                {
                    e.Graphics.DrawLine(pen, er.Left, r, vr.DataRectRight.X - 1, r);
                    r += rowHeight;
                }
            }
        }

        /// <summary>
        /// Pen for drawing data banded grid lines
        /// </summary>
        public static System.Drawing.Pen LANRERIADataGridLinePen = SystemPens.ControlLight;
    }
}
