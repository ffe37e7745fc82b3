// Stand-in for DevExpress WinForms v20.1 (DevExpress.XtraGrid.Drawing, .Views.Grid.ViewInfo, .Views.Grid.Drawing,
// .Views.BandedGrid.Drawing, .Views.Card.Drawing): the layout of a drawn view and its painters. Drawing is plain:
// headers, bands, cells, lines, group rows and footers. The painter's DrawRows draws the rows, group rows through
// the view's CustomDrawGroupRow, cells through RowCellStyle and CellMerge.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// BaseViewInfo has no members in this stub, whereas the DevExpress base view info carries the
    /// view's bounds and layout state and computes that layout itself.
    /// </summary>
    public class BaseViewInfo
    {
    }

    /// <summary>Draws a view.</summary>
    public class BaseViewPainter
    {
        public BaseViewPainter(BaseView view)
        {
            BaseView = view;
        }

        internal BaseView BaseView { get; private set; }

        internal virtual void Draw(GraphicsCache cache, Rectangle bounds)
        {
        }
    }
}

namespace DevExpress.XtraGrid.Drawing
{
    public class GridColumnInfoArgs
    {
        public GridColumnInfoArgs(GridColumn column, Rectangle bounds)
        {
            Column = column;
            Bounds = bounds;
        }

        public GridColumn Column { get; private set; }

        public Rectangle Bounds { get; internal set; }
    }

    /// <summary>Draws the parts of a grid view.</summary>
    public class GridElementsPainter
    {
        internal GridElementsPainter(GridGroupRowPainter groupRow)
        {
            GroupRow = groupRow;
        }

        public GridGroupRowPainter GroupRow { get; private set; }
    }

    /// <summary>Draws a group row: its background, expand button and group text.</summary>
    public class GridGroupRowPainter
    {
        internal GridGroupRowPainter()
        {
            ElementsPainter = new GridElementsPainter(this);
        }

        public GridElementsPainter ElementsPainter { get; private set; }

        public void DrawObject(GridGroupRowInfo info)
        {
            Graphics graphics = info.Cache.Graphics;
            info.Appearance.DrawBackground(info.Cache, info.Bounds);
            Rectangle button = info.ButtonBounds;
            graphics.DrawRectangle(SystemPens.ControlDark, button.X, button.Y, button.Width - 1, button.Height - 1);
            int middle = button.Y + button.Height / 2;
            graphics.DrawLine(SystemPens.ControlText, button.X + 2, middle, button.Right - 3, middle);
            if (!info.Expanded)
            {
                int center = button.X + button.Width / 2;
                graphics.DrawLine(SystemPens.ControlText, center, button.Y + 2, center, button.Bottom - 3);
            }
            Rectangle text = new Rectangle(button.Right + 4, info.Bounds.Y, Math.Max(0, info.Bounds.Right - button.Right - 4), info.Bounds.Height);
            using (Font bold = new Font(info.Appearance.Font, FontStyle.Bold))
            {
                TextRenderer.DrawText(graphics, info.GroupText, bold, text, SystemColors.ControlText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>A row as drawn.</summary>
    public class GridRowInfo
    {
        public int RowHandle { get; internal set; }

        public int VisibleIndex { get; internal set; }

        public int Level { get; internal set; }

        public Rectangle Bounds { get; internal set; }

        public GridViewInfo ViewInfo { get; internal set; }

        public GraphicsCache Cache { get; internal set; }

        public AppearanceObject Appearance { get; internal set; }

        internal bool IsGroupFooter { get; set; }
    }

    public class GridGroupRowInfo : GridRowInfo
    {
        public string GroupText { get; set; }

        public string GroupValueText { get; set; }

        public Rectangle ButtonBounds { get; internal set; }

        public bool Expanded { get; internal set; }
    }

    public class GridColumnsInfo : IEnumerable<GridColumnInfoArgs>
    {
        private readonly List<GridColumnInfoArgs> m_Columns = new List<GridColumnInfoArgs>();

        public GridColumnInfoArgs this[GridColumn column]
        {
            get { return m_Columns.FirstOrDefault(c => c.Column == column); }
        }

        public int Count
        {
            get { return m_Columns.Count; }
        }

        internal void Add(GridColumnInfoArgs column)
        {
            m_Columns.Add(column);
        }

        internal GridColumnInfoArgs Last
        {
            get { return m_Columns.LastOrDefault(); }
        }

        public IEnumerator<GridColumnInfoArgs> GetEnumerator()
        {
            return m_Columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_Columns.GetEnumerator();
        }
    }

    public class GridViewRects
    {
        public Rectangle BandPanel { get; internal set; }

        public Rectangle Rows { get; internal set; }

        public Rectangle EmptyRows { get; internal set; }

        public Rectangle Footer { get; internal set; }

        public Rectangle FixedLeft { get; internal set; }

        public Rectangle FixedRight { get; internal set; }

        public Rectangle DataRectRight { get; internal set; }
    }

    /// <summary>The layout of a grid view: bands, columns, the rows shown, the empty area and the footer.</summary>
    public class GridViewInfo : BaseViewInfo
    {
        private readonly GridView m_View;

        public GridViewInfo(GridView view)
        {
            m_View = view;
            ColumnsInfo = new GridColumnsInfo();
            RowsInfo = new List<GridRowInfo>();
            ViewRects = new GridViewRects();
            BandsInfo = new List<KeyValuePair<DevExpress.XtraGrid.Views.BandedGrid.GridBand, Rectangle>>();
        }

        public GridView View
        {
            get { return m_View; }
        }

        public GridColumnsInfo ColumnsInfo { get; private set; }

        public List<GridRowInfo> RowsInfo { get; private set; }

        public GridViewRects ViewRects { get; private set; }

        public int MinRowHeight { get; private set; }

        public int LevelIndent { get; private set; }

        internal int RowHeight { get; private set; }

        internal List<KeyValuePair<DevExpress.XtraGrid.Views.BandedGrid.GridBand, Rectangle>> BandsInfo { get; private set; }

        internal void Calc(Rectangle bounds)
        {
            Font font = m_View.Appearance.Row.Font;
            MinRowHeight = font.Height + 6;
            RowHeight = m_View.RowHeight > 0 ? m_View.RowHeight : MinRowHeight;
            LevelIndent = m_View.LevelIndent >= 0 ? m_View.LevelIndent : 16;
            List<GridColumn> columns = m_View.VisibleColumns;
            int groupCount = m_View.GroupedColumns.Count;
            int left = bounds.Left + groupCount * LevelIndent;
            int available = Math.Max(bounds.Right - left, 10);
            int total = columns.Sum(c => Math.Max(c.Width, 4));
            double scale = m_View.OptionsView.ColumnAutoWidth && total > 0 ? (double)available / total : 1.0;
            int y = bounds.Top;
            BandedGridView bandedView = m_View as BandedGridView;
            if (bandedView != null && bandedView.OptionsView.ShowBands)
            {
                int bandHeight = bandedView.BandPanelRowHeight > 0 ? bandedView.BandPanelRowHeight :
                    LineCount(bandedView.Bands.Select(b => b.Caption)) * (font.Height + 3) + 6;
                ViewRects.BandPanel = new Rectangle(bounds.Left, y, bounds.Width, bandHeight);
                y += bandHeight;
            }
            int headerHeight = m_View.ColumnPanelRowHeight > 0 ? m_View.ColumnPanelRowHeight :
                LineCount(columns.Select(c => c.GetCaption())) * (font.Height + 3) + 6;
            int x = left;
            foreach (GridColumn column in columns)
            {
                // A column's width here is its Width, scaled when auto width is on and floored at
                // 4 pixels. The stub ignores each column's MinWidth, which DevExpress respects
                // when it sizes columns.
                int width = Math.Max((int)(Math.Max(column.Width, 4) * scale), 4);
                ColumnsInfo.Add(new GridColumnInfoArgs(column, new Rectangle(x, y, width, headerHeight)));
                x += width;
            }
            if (bandedView != null && bandedView.OptionsView.ShowBands)
            {
                foreach (DevExpress.XtraGrid.Views.BandedGrid.GridBand band in bandedView.Bands)
                {
                    List<GridColumnInfoArgs> bandColumns = ColumnsInfo
                        .Where(c => ((BandedGridColumn)c.Column).OwnerBand == band).ToList();
                    if (bandColumns.Count > 0)
                    {
                        BandsInfo.Add(new KeyValuePair<DevExpress.XtraGrid.Views.BandedGrid.GridBand, Rectangle>(band,
                            new Rectangle(bandColumns[0].Bounds.X, ViewRects.BandPanel.Y, bandColumns.Sum(c => c.Bounds.Width), ViewRects.BandPanel.Height)));
                    }
                }
            }
            y += headerHeight;
            int footerHeight = m_View.OptionsView.ShowFooter ? RowHeight : 0;
            ViewRects.Footer = new Rectangle(bounds.Left, bounds.Bottom - footerHeight, bounds.Width, footerHeight);
            ViewRects.Rows = new Rectangle(bounds.Left, y, bounds.Width, Math.Max(0, bounds.Bottom - footerHeight - y));
            ViewRects.DataRectRight = new Rectangle(x, ViewRects.Rows.Y, Math.Max(0, bounds.Right - x), ViewRects.Rows.Height);
            // FixedLeft and FixedRight are always empty because this stub lays out every column in
            // one strip and never reads a column's fixed setting. DevExpress gives these areas
            // real bounds when columns are fixed to the left or right edge.
            ViewRects.FixedLeft = Rectangle.Empty;
            ViewRects.FixedRight = Rectangle.Empty;
            CalcRows(bounds.Left, x);
        }

        private static int LineCount(IEnumerable<string> captions)
        {
            return Math.Max(1, captions.Select(c => (c ?? string.Empty).Split('\n').Length).DefaultIfEmpty(1).Max());
        }

        private void CalcRows(int left, int right)
        {
            int y = ViewRects.Rows.Top;
            int bottom = ViewRects.Rows.Bottom;
            for (int visibleIndex = Math.Max(m_View.TopRowIndex, 0); visibleIndex < m_View.RowCount && y < bottom; visibleIndex++)
            {
                int handle = m_View.GetVisibleRowHandle(visibleIndex);
                int level = m_View.GetRowLevel(handle);
                GridRowInfo row;
                if (handle < 0)
                {
                    GridGroupRowInfo groupRow = new GridGroupRowInfo();
                    groupRow.Bounds = new Rectangle(left + level * LevelIndent, y, Math.Max(right - left - level * LevelIndent, 0), RowHeight);
                    groupRow.ButtonBounds = new Rectangle(groupRow.Bounds.X + 2, y + (RowHeight - 11) / 2, 11, 11);
                    groupRow.Expanded = m_View.GetRowExpanded(handle);
                    groupRow.GroupText = m_View.GetGroupRowDisplayText(handle);
                    DataController.GroupRow group = m_View.DataController.GetGroup(handle);
                    groupRow.GroupValueText = m_View.GetDisplayText(group.Column, group.Value,
                        m_View.DataController.GetListSourceRowIndex(group.FirstDataHandle), handle);
                    row = groupRow;
                }
                else
                {
                    row = new GridRowInfo();
                    row.Bounds = new Rectangle(left, y, right - left, RowHeight);
                }
                row.RowHandle = handle;
                row.VisibleIndex = visibleIndex;
                row.Level = level;
                row.ViewInfo = this;
                RowsInfo.Add(row);
                y += RowHeight;
                if (handle >= 0 || !m_View.GetRowExpanded(handle))
                {
                    y = AddGroupFooters(handle, left, right, y);
                }
            }
            ViewRects.EmptyRows = y < bottom ? new Rectangle(left, y, right - left, bottom - y) : Rectangle.Empty;
        }

        /// <summary>Adds the footers of the groups a row closes, when group summaries show in group footers.</summary>
        private int AddGroupFooters(int rowHandle, int left, int right, int y)
        {
            if (m_View.GroupFooterShowMode == GroupFooterShowMode.Hidden || rowHandle < 0 ||
                !m_View.GroupSummary.Any(s => s.ShowInGroupColumnFooter != null))
            {
                return y;
            }
            for (int level = m_View.GroupedColumns.Count - 1; level >= 0; level--)
            {
                int groupHandle = -1;
                for (; groupHandle >= -m_View.DataController.GroupCount; groupHandle--)
                {
                    DataController.GroupRow group = m_View.DataController.GetGroup(groupHandle);
                    if (group.Level == level && rowHandle >= group.FirstDataHandle && rowHandle < group.FirstDataHandle + group.DataRowCount)
                    {
                        if (rowHandle != group.FirstDataHandle + group.DataRowCount - 1)
                        {
                            return y;
                        }
                        break;
                    }
                }
                GridRowInfo footer = new GridRowInfo();
                footer.IsGroupFooter = true;
                footer.RowHandle = groupHandle;
                footer.Level = level;
                footer.ViewInfo = this;
                footer.Bounds = new Rectangle(left + level * LevelIndent, y, Math.Max(right - left - level * LevelIndent, 0), RowHeight);
                RowsInfo.Add(footer);
                y += RowHeight;
            }
            return y;
        }

        internal Rectangle GetCellBounds(int rowHandle, GridColumn column)
        {
            GridRowInfo row = RowsInfo.FirstOrDefault(r => r.RowHandle == rowHandle && !r.IsGroupFooter);
            GridColumnInfoArgs columnInfo = ColumnsInfo[column];
            if (row == null || columnInfo == null)
            {
                return Rectangle.Empty;
            }
            return new Rectangle(columnInfo.Bounds.X, row.Bounds.Y, columnInfo.Bounds.Width, row.Bounds.Height);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.Drawing
{
    public class GridViewDrawArgs
    {
        public GridViewDrawArgs(GraphicsCache cache, GridViewInfo viewInfo)
        {
            Cache = cache;
            ViewInfo = viewInfo;
        }

        public GraphicsCache Cache { get; private set; }

        public Graphics Graphics
        {
            get { return Cache.Graphics; }
        }

        public GridViewInfo ViewInfo { get; private set; }
    }

    /// <summary>Draws a grid view plainly: column headers, rows, group rows and footers.</summary>
    public class GridPainter : BaseViewPainter
    {
        private const TextFormatFlags CELL_TEXT = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
        private readonly GridGroupRowPainter m_GroupRowPainter = new GridGroupRowPainter();

        public GridPainter(GridView view)
            : base(view)
        {
        }

        public GridView View
        {
            get { return (GridView)BaseView; }
        }

        internal override void Draw(GraphicsCache cache, Rectangle bounds)
        {
            GridViewInfo viewInfo = View.CalcViewInfo(bounds);
            GridViewDrawArgs e = new GridViewDrawArgs(cache, viewInfo);
            try
            {
                e.Graphics.FillRectangle(SystemBrushes.Window, bounds);
                DrawBands(e);
                DrawColumnHeaders(e);
                DrawRows(e);
                DrawFooter(e);
            }
            finally
            {
                View.ReleaseViewInfo();
            }
        }

        internal virtual void DrawBands(GridViewDrawArgs e)
        {
        }

        internal void DrawHeaderBox(GridViewDrawArgs e, Rectangle bounds, string text, HorzAlignment alignment)
        {
            e.Graphics.FillRectangle(SystemBrushes.Control, bounds);
            ControlPaint.DrawBorder(e.Graphics, bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            TextRenderer.DrawText(e.Graphics, text, View.Appearance.HeaderPanel.Font, Rectangle.Inflate(bounds, -3, 0), SystemColors.ControlText,
                CELL_TEXT | AlignFlags(alignment) | TextFormatFlags.WordBreak);
        }

        private void DrawColumnHeaders(GridViewDrawArgs e)
        {
            foreach (GridColumnInfoArgs column in e.ViewInfo.ColumnsInfo)
            {
                string caption = column.Column.GetCaption();
                if (column.Column.SortOrder != ColumnSortOrder.None)
                {
                    // The stub shows the sort order as an arrow character appended to the header
                    // caption. DevExpress draws a separate sort glyph in the header and leaves the
                    // caption text as it is.
                    caption += column.Column.SortOrder == ColumnSortOrder.Ascending ? " \u25B2" : " \u25BC";
                }
                DrawHeaderBox(e, column.Bounds, caption, HorzAlignment.Center);
            }
        }

        /// <summary>Draws the rows: group rows through CustomDrawGroupRow, data rows cell by cell.</summary>
        protected virtual void DrawRows(GridViewDrawArgs e)
        {
            GridRowInfo previous = null;
            foreach (GridRowInfo row in e.ViewInfo.RowsInfo)
            {
                row.Cache = e.Cache;
                if (row.IsGroupFooter)
                {
                    DrawGroupFooter(e, row);
                    previous = null;
                    continue;
                }
                GridGroupRowInfo groupRow = row as GridGroupRowInfo;
                if (groupRow != null)
                {
                    AppearanceObject appearance = new AppearanceObject();
                    appearance.Assign(View.Appearance.GroupRow);
                    row.Appearance = appearance;
                    RowObjectCustomDrawEventArgs args = new RowObjectCustomDrawEventArgs(e.Cache, row.RowHandle, row, m_GroupRowPainter, appearance);
                    if (!View.RaiseCustomDrawGroupRow(args))
                    {
                        m_GroupRowPainter.DrawObject(groupRow);
                    }
                    previous = null;
                    continue;
                }
                DrawDataRow(e, row, previous);
                previous = row;
            }
        }

        private void DrawDataRow(GridViewDrawArgs e, GridRowInfo row, GridRowInfo previous)
        {
            bool verticalLines = View.OptionsView.ShowVerticalLines != DefaultBoolean.False;
            bool horizontalLines = View.OptionsView.ShowHorizontalLines != DefaultBoolean.False;
            foreach (GridColumnInfoArgs column in e.ViewInfo.ColumnsInfo)
            {
                Rectangle cell = new Rectangle(column.Bounds.X, row.Bounds.Y, column.Bounds.Width, row.Bounds.Height);
                bool merged = previous != null && View.IsCellMerged(column.Column, previous.RowHandle, row.RowHandle);
                object value = View.GetRowCellValue(row.RowHandle, column.Column);
                AppearanceObject appearance = View.GetCellAppearance(row.RowHandle, column.Column, value);
                using (Brush back = new SolidBrush(appearance.BackColor.IsEmpty ? SystemColors.Window : appearance.BackColor))
                {
                    e.Graphics.FillRectangle(back, cell);
                }
                if (row.RowHandle == View.FocusedRowHandle && column.Column == View.FocusedColumn)
                {
                    e.Graphics.DrawRectangle(SystemPens.Highlight, cell.X, cell.Y, cell.Width - 1, cell.Height - 1);
                }
                if (!merged)
                {
                    DrawCellContent(e, cell, row.RowHandle, column.Column, value, appearance);
                    if (horizontalLines)
                    {
                        e.Graphics.DrawLine(SystemPens.ControlLight, cell.Left, cell.Top, cell.Right - 1, cell.Top);
                    }
                }
                if (verticalLines)
                {
                    e.Graphics.DrawLine(SystemPens.ControlLight, cell.Right - 1, cell.Top, cell.Right - 1, cell.Bottom - 1);
                }
            }
            if (horizontalLines)
            {
                e.Graphics.DrawLine(SystemPens.ControlLight, row.Bounds.Left, row.Bounds.Bottom - 1, row.Bounds.Right - 1, row.Bounds.Bottom - 1);
            }
        }

        private void DrawCellContent(GridViewDrawArgs e, Rectangle cell, int rowHandle, GridColumn column, object value, AppearanceObject appearance)
        {
            RepositoryItem edit = column.ColumnEdit;
            RepositoryItemCheckEdit checkEdit = edit as RepositoryItemCheckEdit;
            if (checkEdit != null)
            {
                Rectangle box = new Rectangle(cell.X + (cell.Width - 13) / 2, cell.Y + (cell.Height - 13) / 2, 13, 13);
                ControlPaint.DrawCheckBox(e.Graphics, box, checkEdit.IsChecked(value) ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
                return;
            }
            Image image = value as Image;
            if (image == null && value is byte[] && edit is RepositoryItemPictureEdit)
            {
                image = Image.FromStream(new MemoryStream((byte[])value));
            }
            if (image != null)
            {
                e.Graphics.DrawImage(image, Rectangle.Inflate(cell, -1, -1));
                return;
            }
            foreach (KeyValuePair<EditorButton, Rectangle> button in GetCellButtons(edit, cell, appearance.Font))
            {
                ControlPaint.DrawButton(e.Graphics, button.Value, ButtonState.Normal);
                TextRenderer.DrawText(e.Graphics, CellButtonCaption(button.Key), appearance.Font, button.Value, SystemColors.ControlText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
                if (button.Key.Image != null)
                {
                    e.Graphics.DrawImage(button.Key.Image, Rectangle.Inflate(button.Value, -2, -2));
                }
                cell.Width = button.Value.Left - cell.Left;
            }
            TextFormatFlags flags = CELL_TEXT | AlignFlags(appearance.TextOptions.HAlignment);
            if (edit is RepositoryItemMemoEdit || View.OptionsView.RowAutoHeight)
            {
                flags |= TextFormatFlags.WordBreak;
            }
            TextRenderer.DrawText(e.Graphics, View.GetRowCellDisplayText(rowHandle, column), appearance.Font, Rectangle.Inflate(cell, -3, 0),
                appearance.ForeColor.IsEmpty ? SystemColors.WindowText : appearance.ForeColor, flags);
        }

        /// <summary>The buttons a cell of the item draws at its right, rightmost first, with their bounds; none when its text can be typed.</summary>
        internal static List<KeyValuePair<EditorButton, Rectangle>> GetCellButtons(RepositoryItem edit, Rectangle cell, Font font)
        {
            List<KeyValuePair<EditorButton, Rectangle>> buttons = new List<KeyValuePair<EditorButton, Rectangle>>();
            RepositoryItemButtonEdit buttonEdit = edit as RepositoryItemButtonEdit;
            if (buttonEdit != null && (buttonEdit.TextEditStyle == TextEditStyles.DisableTextEditor || edit is RepositoryItemPopupContainerEdit))
            {
                foreach (EditorButton button in buttonEdit.Buttons.Reverse())
                {
                    int width = button.Image != null ? cell.Height : TextRenderer.MeasureText(CellButtonCaption(button), font).Width + 8;
                    buttons.Add(new KeyValuePair<EditorButton, Rectangle>(button, new Rectangle(cell.Right - width - 1, cell.Y + 1, width, cell.Height - 2)));
                    cell.Width -= width + 1;
                }
            }
            return buttons;
        }

        private static string CellButtonCaption(EditorButton button)
        {
            return string.IsNullOrEmpty(button.Caption) && button.Image == null ? "..." : button.Caption;
        }

        private void DrawGroupFooter(GridViewDrawArgs e, GridRowInfo row)
        {
            e.Graphics.FillRectangle(SystemBrushes.Control, row.Bounds);
            foreach (GridGroupSummaryItem item in View.GroupSummary)
            {
                GridColumnInfoArgs column = item.ShowInGroupColumnFooter != null ? e.ViewInfo.ColumnsInfo[item.ShowInGroupColumnFooter] : null;
                if (column != null)
                {
                    Rectangle cell = new Rectangle(column.Bounds.X, row.Bounds.Y, column.Bounds.Width, row.Bounds.Height);
                    TextRenderer.DrawText(e.Graphics, View.GetGroupSummaryDisplayText(row.RowHandle, item), View.Appearance.FooterPanel.Font,
                        Rectangle.Inflate(cell, -3, 0), SystemColors.ControlText, CELL_TEXT | TextFormatFlags.Right);
                }
            }
        }

        private void DrawFooter(GridViewDrawArgs e)
        {
            Rectangle footer = e.ViewInfo.ViewRects.Footer;
            if (footer.Height <= 0)
            {
                return;
            }
            e.Graphics.FillRectangle(SystemBrushes.Control, footer);
            foreach (GridColumnInfoArgs column in e.ViewInfo.ColumnsInfo)
            {
                if (column.Column.SummaryItem.SummaryType == SummaryItemType.None)
                {
                    continue;
                }
                Rectangle cell = new Rectangle(column.Bounds.X, footer.Y, column.Bounds.Width, footer.Height);
                ControlPaint.DrawBorder(e.Graphics, cell, SystemColors.ControlDark, ButtonBorderStyle.Solid);
                TextRenderer.DrawText(e.Graphics, column.Column.SummaryItem.SummaryText, View.Appearance.FooterPanel.Font,
                    Rectangle.Inflate(cell, -3, 0), SystemColors.ControlText, CELL_TEXT | TextFormatFlags.Right);
            }
        }

        internal static TextFormatFlags AlignFlags(HorzAlignment alignment)
        {
            switch (alignment)
            {
                case HorzAlignment.Center:
                    return TextFormatFlags.HorizontalCenter;
                case HorzAlignment.Far:
                    return TextFormatFlags.Right;
            }
            return TextFormatFlags.Left;
        }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid.Drawing
{
    /// <summary>Draws a banded grid view: the band headers over the grid view.</summary>
    public class BandedGridPainter : GridPainter
    {
        public BandedGridPainter(BandedGridView view)
            : base(view)
        {
        }

        internal override void DrawBands(GridViewDrawArgs e)
        {
            foreach (KeyValuePair<GridBand, Rectangle> band in e.ViewInfo.BandsInfo)
            {
                DrawHeaderBox(e, band.Value, band.Key.Caption, HorzAlignment.Center);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Card.Drawing
{
    /// <summary>Draws each row of a card view as a box of caption and value lines.</summary>
    public class CardPainter : BaseViewPainter
    {
        public CardPainter(CardView view)
            : base(view)
        {
        }

        internal override void Draw(GraphicsCache cache, Rectangle bounds)
        {
            CardView view = (CardView)BaseView;
            Graphics graphics = cache.Graphics;
            graphics.FillRectangle(SystemBrushes.Window, bounds);
            Font font = Control.DefaultFont;
            List<GridColumn> columns = view.VisibleColumns;
            int lineHeight = font.Height + 4;
            // Every card is 220 pixels wide and uses the control's default font. DevExpress's card
            // view takes the card width from its CardWidth property and its fonts from the view's
            // appearances.
            Size card = new Size(220, columns.Count * lineHeight + 8);
            int x = bounds.Left + 6;
            int y = bounds.Top + 6;
            for (int handle = 0; handle < view.DataRowCount && x < bounds.Right; handle++)
            {
                Rectangle box = new Rectangle(x, y, card.Width, card.Height);
                graphics.DrawRectangle(SystemPens.ControlDark, box);
                for (int i = 0; i < columns.Count; i++)
                {
                    string line = columns[i].GetCaption().Replace("\n", " ") + ": " + view.GetRowCellDisplayText(handle, columns[i]);
                    TextRenderer.DrawText(graphics, line, font, new Rectangle(x + 4, y + 4 + i * lineHeight, card.Width - 8, lineHeight),
                        SystemColors.WindowText, TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                }
                y += card.Height + 6;
                if (y + card.Height > bounds.Bottom)
                {
                    y = bounds.Top + 6;
                    x += card.Width + 6;
                }
            }
        }
    }
}
