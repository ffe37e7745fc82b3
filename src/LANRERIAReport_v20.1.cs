/*
 * Adds custom grid views that are created by name through registrators: an advanced banded view, a
 * banded view and a card view. The two banded views carry a GroupSummaryDisplayPosition setting
 * and pass it to their print-info objects when printing starts. With DisplayInGroupHeader, the
 * print info first collects the group summary items that are not bound to a group column footer.
 * It then prints each group row as a label plus one summary cell per column. With any other
 * position, printing falls through to the base classes unchanged.
 */
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace JalroNix
{
    /// <summary>
    /// Maps the name "LANRERIAReportAdvBandedGridView" to a factory for the advanced banded view;
    /// the string matches the view's own ViewName constant.
    /// </summary>
    public class LANRERIAReportAdvBandedGridViewInfoRegistrator : AdvBandedGridInfoRegistrator
    {
        public override string ViewName
        {
            get
            {
                return "LANRERIAReportAdvBandedGridView";
            }
        }

        public override BaseView CreateView(GridControl grid)
        {
            return new LANRERIAReportAdvBandedGridView(grid);
        }
    }

    public class LANRERIAReportAdvBandedGridView : AdvBandedGridView
    {
        internal const string LANRERIAReportAdvBandedGridViewName = "LANRERIAReportAdvBandedGridView";
        /// <summary>
        /// Builds a view with no grid control, then sets the summary position to the same value the
        /// DefaultValue attribute declares.
        /// </summary>
        public LANRERIAReportAdvBandedGridView() : base((GridControl)null)
        {
            this.GroupSummaryDisplayPosition = LANRERIAReportGridView.GroupSummaryDisplayPosition.DisplayInGroupFooter;
        }
        public LANRERIAReportAdvBandedGridView(GridControl grid) : base(grid)
        {
            this.GroupSummaryDisplayPosition = LANRERIAReportGridView.GroupSummaryDisplayPosition.DisplayInGroupFooter;
        }

        /// <summary>
        /// DefaultValue matches the value both constructors assign; Browsable(false) keeps the
        /// property out of property grids.
        /// </summary>
        [System.ComponentModel.DefaultValue(LANRERIAReportGridView.GroupSummaryDisplayPosition.DisplayInGroupFooter)]
        [System.ComponentModel.Browsable(false)]
        public LANRERIAReportGridView.GroupSummaryDisplayPosition GroupSummaryDisplayPosition { get; set; }

        protected override string ViewName
        {
            get { return LANRERIAReportAdvBandedGridViewName; }
        }

        /// <summary>
        /// Hands the current summary position to each new print info, so a change made before
        /// printing starts applies to that print.
        /// </summary>
        protected override BaseViewPrintInfo CreatePrintInfoInstance(PrintInfoArgs args)
        {
            return new LANRERIAReportAdvBandedGridViewPrintInfo(args, this.GroupSummaryDisplayPosition);
        }
    }

    public class LANRERIAReportAdvBandedGridViewPrintInfo : AdvBandedGridViewPrintInfo
    {
        /// <summary>
        /// Stays DisplayInGroupFooter when the single-argument constructor is used, which makes
        /// every override below defer to the base printer.
        /// </summary>
        private LANRERIAReportGridView.GroupSummaryDisplayPosition m_GroupSummaryDisplayPosition = 
            LANRERIAReportGridView.GroupSummaryDisplayPosition.DisplayInGroupFooter;

        /// <summary>
        /// Keyed by field name and rebuilt in PrintRows; PrintGroupRow reads it through
        /// DrawGroupTextBrick to find which column shows which summary.
        /// </summary>
        private Dictionary<string, GridGroupSummaryItem> m_PrintSummaryInfo = 
            new Dictionary<string, GridGroupSummaryItem>();

        public LANRERIAReportAdvBandedGridViewPrintInfo(PrintInfoArgs args) : base(args)
        { }

        public LANRERIAReportAdvBandedGridViewPrintInfo(PrintInfoArgs args, 
            LANRERIAReportGridView.GroupSummaryDisplayPosition groupSummaryPosition) 
            : base(args)
        {
            this.m_GroupSummaryDisplayPosition = groupSummaryPosition;
        }    

        /// <summary>
        /// Draws one group row in header mode: the group text goes into the left half of the first
        /// column, and each column then gets a cell holding its summary text or an empty string.
        /// </summary>
        private void DrawGroupTextBrick(DevExpress.XtraPrinting.IBrickGraphics graph, Rectangle bounds, int rowHandle)
        {
            if (this.m_GroupSummaryDisplayPosition != 
                LANRERIAReportGridView.GroupSummaryDisplayPosition.DisplayInGroupHeader)
            {
                return;
            }
            // Swaps GroupFormat to the group value placeholder just long enough to read the row
            // text, then restores it so the view keeps its own format after printing.
            string oldGroupFormat = ((GridView)View).GroupFormat;
            ((GridView)View).GroupFormat = "{1}";
            string text = ((GridView)View).GetGroupRowDisplayText(rowHandle);
            ((GridView)View).GroupFormat = oldGroupFormat;
            // The label starts at the row's indented X plus Indent and spans half the first
            // column's width, less Indent.
            Rectangle r = new Rectangle(bounds.X + Indent, bounds.Y, Columns[0].Bounds.Width / 2 - Indent, bounds.Height);
            this.DrawTextBrick(graph, text, r, false);
            for (int i = 0; i < this.Columns.Count; i++)
            {
                PrintColumnInfo column = this.Columns[i];
                Rectangle cellBounds = column.Bounds;
                cellBounds.Y = bounds.Y; 
                cellBounds.Height = bounds.Height; 
                // The first column's summary cell takes the other half. For example, width 101
                // gives the label 50 - Indent and the cell X = 50 with width 51, so the odd pixel
                // goes to the cell.
                if (i == 0) 
                { 
                    cellBounds.X = cellBounds.Width / 2; 
                    cellBounds.Width -= cellBounds.Width / 2;
                }
                GridGroupSummaryItem groupSummary; 
                string s = string.Empty; 
                // Columns with no collected summary keep an empty string, and groupSummary is left
                // null by TryGetValue.
                if (this.m_PrintSummaryInfo.TryGetValue(column.Column.FieldName, out groupSummary))
                { 
                    s = ((GridView)View).GetGroupSummaryDisplayText(rowHandle, groupSummary);
                }
                ITextBrick brick = this.DrawTextBrick(graph, s, cellBounds, false); 
                // Only cells that carry a summary are right-aligned; empty cells keep the default
                // alignment.
                if (groupSummary != null) 
                { 
                    brick.HorzAlignment = HorzAlignment.Far; 
                }
                // Applied to every cell, empty or not, giving 5 left and 2 right padding.
                brick.Padding = new PaddingInfo(5, 2, 0, 0);
            }
        }

        /// <summary>
        /// In header mode, prints the group row itself instead of calling the base method, then
        /// advances Y by the row height.
        /// </summary>
        protected override void PrintGroupRow(int rowHandle, int level)
        {
            if (this.m_GroupSummaryDisplayPosition != 
                LANRERIAReportGridView.GroupSummaryDisplayPosition.DisplayInGroupHeader)
            {
                base.PrintGroupRow(rowHandle, level);
                return;
            }
            Rectangle rect = Rectangle.Empty;
            // Indents by nesting level. For example, Indent 5, level 2 and LevelIndent 20 give X =
            // 45. Only the label uses this X, since summary cells use column bounds.
            rect.X = Indent + level * ((GridViewInfo)ViewViewInfo).LevelIndent;
            // Stretches the row from its indented left edge to the widest printed row width.
            rect.Width = fMaxRowWidth - rect.Left;
            rect.Y = Y;
            rect.Height = base.CurrentRowHeight;
            // Applies the group row style before drawing, so the bricks below take that
            // appearance.
            SetDefaultBrickStyle(Graph, Bricks["GroupRow"]);
            this.DrawGroupTextBrick(base.Graph, rect, rowHandle);
            // Without this step the next printed row would start at the same Y and overlap this
            // one.
            Y += rect.Height;
        }

        /// <summary>
        /// In header mode, refreshes the summary map before the base method prints the rows.
        /// </summary>
        public override void PrintRows(DevExpress.XtraPrinting.IBrickGraphics graph)
        {
            if (this.m_GroupSummaryDisplayPosition != 
                LANRERIAReportGridView.GroupSummaryDisplayPosition.DisplayInGroupHeader)
            {
                base.PrintRows(graph);
                return;
            }
            // Cleared each time, so items removed from GroupSummary since an earlier print are not
            // shown.
            this.m_PrintSummaryInfo.Clear();
            foreach (GridGroupSummaryItem summaryItem in ((GridView)View).GroupSummary)
            {
                // Keeps only items not tied to a group column footer, by reference or by name.
                if (summaryItem.ShowInGroupColumnFooter == null &&
                    string.IsNullOrEmpty(summaryItem.ShowInGroupColumnFooterName))
                {
                    // The indexer overwrites, so when two items share a field name the later one
                    // is printed.
                    this.m_PrintSummaryInfo[summaryItem.FieldName] = summaryItem;
                }
            }
            base.PrintRows(graph);
        }
    }

    /// <summary>
    /// Maps "LANRERIAReportBandedGridView" to a factory for the plain banded view, matching that
    /// view's ViewName constant.
    /// </summary>
    public class LANRERIAReportBandedGridViewInfoRegistrator : BandedGridInfoRegistrator
    {
        public override string ViewName
        {
            get
            {
                return "LANRERIAReportBandedGridView";
            }
        }

        public override BaseView CreateView(GridControl grid)
        {
            return new LANRERIAReportBandedGridView(grid);
        }
    }
    /// <summary>
    /// Same summary position setting as the advanced banded view, built on the plain banded grid
    /// view.
    /// </summary>
    public class LANRERIAReportBandedGridView : BandedGridView
    {
        internal const string LANRERIAReportBandedGridViewName = "LANRERIAReportBandedGridView";
        public LANRERIAReportBandedGridView() : base((GridControl)null)
        {
            this.GroupSummaryDisplayPosition = LANRERIAReportGridView.GroupSummaryDisplayPosition.DisplayInGroupFooter;
        }
        public LANRERIAReportBandedGridView(GridControl grid) : base(grid)
        {
            this.GroupSummaryDisplayPosition = LANRERIAReportGridView.GroupSummaryDisplayPosition.DisplayInGroupFooter;
        }

        [System.ComponentModel.DefaultValue(LANRERIAReportGridView.GroupSummaryDisplayPosition.DisplayInGroupFooter)]
        [System.ComponentModel.Browsable(false)]
        public LANRERIAReportGridView.GroupSummaryDisplayPosition GroupSummaryDisplayPosition { get; set; }

        protected override string ViewName
        {
            get { return LANRERIAReportBandedGridViewName; }
        }

        protected override BaseViewPrintInfo CreatePrintInfoInstance(PrintInfoArgs args)
        {
            return new LANRERIAReportBandedGridViewPrintInfo(args, this.GroupSummaryDisplayPosition);
        }
    }
    /// <summary>
    /// Repeats the advanced banded print logic for plain banded views; changes to one usually need
    /// the same change in the other.
    /// </summary>
    public class LANRERIAReportBandedGridViewPrintInfo : BandedGridViewPrintInfo
    {
        private LANRERIAReportGridView.GroupSummaryDisplayPosition m_GroupSummaryDisplayPosition = 
            LANRERIAReportGridView.GroupSummaryDisplayPosition.DisplayInGroupFooter;

        private Dictionary<string, GridGroupSummaryItem> m_PrintSummaryInfo = 
            new Dictionary<string, GridGroupSummaryItem>();

        public LANRERIAReportBandedGridViewPrintInfo(PrintInfoArgs args) : base(args)
        { }

        public LANRERIAReportBandedGridViewPrintInfo(PrintInfoArgs args, 
            LANRERIAReportGridView.GroupSummaryDisplayPosition groupSummaryPosition) 
            : base(args)
        {
            this.m_GroupSummaryDisplayPosition = groupSummaryPosition;
        }

        
        /// <summary>
        /// Same layout as the advanced version: a half-width label in the first column, then one
        /// padded cell per column.
        /// </summary>
        private void DrawGroupTextBrick(DevExpress.XtraPrinting.IBrickGraphics graph, Rectangle bounds, int rowHandle)
        {
            if (this.m_GroupSummaryDisplayPosition != 
                LANRERIAReportGridView.GroupSummaryDisplayPosition.DisplayInGroupHeader)
            {
                return;
            }
            string oldGroupFormat = ((GridView)View).GroupFormat;
            ((GridView)View).GroupFormat = "{1}";
            string text = ((GridView)View).GetGroupRowDisplayText(rowHandle);
            ((GridView)View).GroupFormat = oldGroupFormat;
            Rectangle r = new Rectangle(bounds.X + Indent, bounds.Y, Columns[0].Bounds.Width / 2 - Indent, bounds.Height);
            DrawTextBrick(graph, text, r, false);
            for (int i = 0; i < Columns.Count; i++)
            {
                PrintColumnInfo column = Columns[i];
                Rectangle cellBounds = column.Bounds;
                cellBounds.Y = bounds.Y; 
                cellBounds.Height = bounds.Height; 
                // Splits the first column as in the advanced version; width 80 gives the cell X =
                // 40 and width 40.
                if (i == 0) { cellBounds.X = cellBounds.Width / 2; cellBounds.Width -= cellBounds.Width / 2; }
                GridGroupSummaryItem groupSummary; 
                string s = string.Empty; 
                if (this.m_PrintSummaryInfo.TryGetValue(column.Column.FieldName, out groupSummary))
                { s = ((GridView)this.View).GetGroupSummaryDisplayText(rowHandle, groupSummary); }
                ITextBrick brick = DrawTextBrick(graph, s, cellBounds, false); 
                if (groupSummary != null) { brick.HorzAlignment = HorzAlignment.Far; }
                brick.Padding = new PaddingInfo(5, 2, 0, 0);
            }
        }

        protected override void PrintGroupRow(int rowHandle, int level)
        {
            if (this.m_GroupSummaryDisplayPosition != 
                LANRERIAReportGridView.GroupSummaryDisplayPosition.DisplayInGroupHeader)
            {
                base.PrintGroupRow(rowHandle, level);
                return;
            }
            Rectangle rect = Rectangle.Empty;
            // Indent plus level times LevelIndent; only the label uses this X.
            rect.X = Indent + level * ((GridViewInfo)this.ViewViewInfo).LevelIndent;
            rect.Width = fMaxRowWidth - rect.Left;
            rect.Y = Y;
            rect.Height = base.CurrentRowHeight;
            SetDefaultBrickStyle(Graph, Bricks["GroupRow"]);
            this.DrawGroupTextBrick(base.Graph, rect, rowHandle);
            Y += rect.Height;
        }
        

        public override void PrintRows(DevExpress.XtraPrinting.IBrickGraphics graph)
        {
            if (this.m_GroupSummaryDisplayPosition != 
                LANRERIAReportGridView.GroupSummaryDisplayPosition.DisplayInGroupHeader)
            {
                base.PrintRows(graph);
                return;
            }
            // Rebuilt each print before base.PrintRows, so the map reflects the view's current
            // group summaries.
            this.m_PrintSummaryInfo.Clear();
            foreach (GridGroupSummaryItem summaryItem in ((GridView)View).GroupSummary)
            {
                if (summaryItem.ShowInGroupColumnFooter == null &&
                    string.IsNullOrEmpty(summaryItem.ShowInGroupColumnFooterName))
                {
                    this.m_PrintSummaryInfo[summaryItem.FieldName] = summaryItem;
                }
            }
            base.PrintRows(graph);
        }
    }

    /// <summary>
    /// Maps "LANRERIAReportCardView" to a factory for the card view, matching its ViewName
    /// constant.
    /// </summary>
    public class LANRERIAReportCardViewInfoRegistrator : CardInfoRegistrator
    {
        public override string ViewName
        {
            get
            {
                return "LANRERIAReportCardView";
            }
        }

        public override BaseView CreateView(GridControl grid)
        {
            return new LANRERIAReportCardView(grid);
        }
    }

    /// <summary>
    /// Adds only its own view name; card printing and summaries are left to the base CardView.
    /// </summary>
    public class LANRERIAReportCardView : CardView
    {
        internal const string LANRERIAReportCardViewName = "LANRERIAReportCardView";
        public LANRERIAReportCardView() : base((GridControl)null)
        {
        }
        public LANRERIAReportCardView(GridControl grid) : base(grid)
        {
        }

        protected override string ViewName
        {
            get { return LANRERIAReportCardViewName; }
        }
    }

}
