// Stand-in for DevExpress WinForms v20.1 printing (DevExpress.XtraPrinting, DevExpress.XtraGrid.Views.Printing):
// a view prints itself through its print info (CreatePrintInfoInstance, PrintRows, PrintGroupRow, DrawTextBrick)
// into text bricks, which are written as a PDF page by page with PDFsharp. Text export writes separated values;
// XLSX export writes a workbook with ClosedXML. Written from the calls of JalroNix.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using ClosedXML.Excel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("JalroNix.Tests")]

namespace DevExpress.XtraPrinting
{
    /// <summary>
    /// Mimics DevExpress grid printing and export by collecting text bricks and writing them out
    /// with PDFsharp, ClosedXML or plain separated text. A view's print info draws each brick
    /// through DrawTextBrick into a StandInBrickGraphics, which gives it the current default style;
    /// that cast means any other IBrickGraphics fails. For grid views, PrintView must run first,
    /// because it lays out the Columns bounds and fMaxRowWidth that later steps read. It then
    /// prints the header, rows and footer in order, each step moving the shared Y down by one row
    /// height; group rows recurse through their child handles and end with a group footer.
    /// StandInExport.WritePdf sorts the bricks by Y, scales them to fit the A4 width, and starts a
    /// new page when a brick's bottom would run past the page height. WriteText quotes values that
    /// contain the separator, a quote or a newline; WriteXlsx bolds the first row of Sheet1.
    /// </summary>
    public enum TextExportMode
    {
        Value,
        Text
    }

    public class TextExportOptions
    {
        public TextExportOptions()
        {
            Separator = "\t";
            TextExportMode = TextExportMode.Text;
        }

        public string Separator { get; set; }

        public TextExportMode TextExportMode { get; set; }
    }

    public struct PaddingInfo
    {
        public PaddingInfo(int left, int right, int top, int bottom)
            : this()
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; set; }

        public int Right { get; set; }

        public int Top { get; set; }

        public int Bottom { get; set; }
    }

    /// <summary>The look of printed bricks.</summary>
    public class BrickStyle
    {
        public BrickStyle(Color backColor, bool bold)
        {
            BackColor = backColor;
            Bold = bold;
        }

        public Color BackColor { get; set; }

        public bool Bold { get; set; }
    }

    public interface ITextBrick
    {
        string Text { get; set; }

        HorzAlignment HorzAlignment { get; set; }

        PaddingInfo Padding { get; set; }
    }

    public interface IBrickGraphics
    {
        BrickStyle DefaultBrickStyle { get; set; }
    }

    internal class StandInTextBrick : ITextBrick
    {
        public string Text { get; set; }

        public HorzAlignment HorzAlignment { get; set; }

        public PaddingInfo Padding { get; set; }

        public Rectangle Rect { get; set; }

        public BrickStyle Style { get; set; }
    }

    /// <summary>Collects the bricks a view prints.</summary>
    internal class StandInBrickGraphics : IBrickGraphics
    {
        public StandInBrickGraphics()
        {
            Bricks = new List<StandInTextBrick>();
            DefaultBrickStyle = new BrickStyle(Color.White, false);
        }

        public BrickStyle DefaultBrickStyle { get; set; }

        public List<StandInTextBrick> Bricks { get; private set; }

        public StandInTextBrick DrawText(string text, Rectangle rect)
        {
            StandInTextBrick brick = new StandInTextBrick();
            brick.Text = text ?? string.Empty;
            brick.Rect = rect;
            brick.Style = DefaultBrickStyle;
            brick.Padding = new PaddingInfo(2, 2, 0, 0);
            Bricks.Add(brick);
            return brick;
        }
    }

    /// <summary>Reads the DejaVu fonts of the system for PDFsharp.</summary>
    internal class StandInFontResolver : IFontResolver
    {
        private const string FONT_FOLDER = "/usr/share/fonts/truetype/dejavu";

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            return new FontResolverInfo(isBold ? "DejaVuSans-Bold" : "DejaVuSans");
        }

        public byte[] GetFont(string faceName)
        {
            string path = Path.Combine(FONT_FOLDER, faceName + ".ttf");
            if (!File.Exists(path))
            {
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "arial.ttf");
            }
            return File.ReadAllBytes(path);
        }
    }

    /// <summary>Writes exported rows and printed bricks to files.</summary>
    internal static class StandInExport
    {
        private const double PAGE_WIDTH = 595;
        private const double PAGE_HEIGHT = 842;
        private const double MARGIN = 30;

        static StandInExport()
        {
            GlobalFontSettings.FontResolver = new StandInFontResolver();
        }

        public static void WriteText(string filePath, List<object[]> rows, string separator)
        {
            StringBuilder text = new StringBuilder();
            foreach (object[] row in rows)
            {
                text.AppendLine(string.Join(separator, row.Select(v => Quote(Convert.ToString(v, CultureInfo.CurrentCulture), separator))));
            }
            File.WriteAllText(filePath, text.ToString(), Encoding.UTF8);
        }

        private static string Quote(string value, string separator)
        {
            if (value.Contains(separator) || value.Contains("\"") || value.Contains("\n"))
            {
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            }
            return value;
        }

        public static void WriteXlsx(string filePath, List<object[]> rows)
        {
            using (XLWorkbook workbook = new XLWorkbook())
            {
                IXLWorksheet sheet = workbook.Worksheets.Add("Sheet1");
                for (int r = 0; r < rows.Count; r++)
                {
                    for (int c = 0; c < rows[r].Length; c++)
                    {
                        object value = rows[r][c];
                        sheet.Cell(r + 1, c + 1).Value = value is decimal || value is float ? Convert.ToDouble(value) : XLCellValue.FromObject(value);
                    }
                }
                sheet.Row(1).Style.Font.Bold = true;
                workbook.SaveAs(filePath);
            }
        }

        /// <summary>Writes the bricks on A4 pages, scaled to the page width, a new page where one is full.</summary>
        public static void WritePdf(string filePath, StandInBrickGraphics graph)
        {
            using (PdfDocument document = new PdfDocument())
            {
                int right = graph.Bricks.Count == 0 ? 1 : graph.Bricks.Max(b => b.Rect.Right);
                double scale = Math.Min(1.0, (PAGE_WIDTH - 2 * MARGIN) / Math.Max(right, 1));
                double pageContent = (PAGE_HEIGHT - 2 * MARGIN) / scale;
                XFont font = new XFont("DejaVu Sans", 7);
                XFont boldFont = new XFont("DejaVu Sans", 7, XFontStyleEx.Bold);
                XGraphics graphics = null;
                double pageTop = 0;
                foreach (StandInTextBrick brick in graph.Bricks.OrderBy(b => b.Rect.Y))
                {
                    if (graphics == null || brick.Rect.Bottom - pageTop > pageContent)
                    {
                        if (graphics != null)
                        {
                            graphics.Dispose();
                        }
                        graphics = XGraphics.FromPdfPage(document.AddPage());
                        pageTop = brick.Rect.Y;
                    }
                    XRect rect = new XRect(MARGIN + brick.Rect.X * scale, MARGIN + (brick.Rect.Y - pageTop) * scale, brick.Rect.Width * scale, brick.Rect.Height * scale);
                    if (brick.Style.BackColor != Color.White && !brick.Style.BackColor.IsEmpty)
                    {
                        graphics.DrawRectangle(new XSolidBrush(XColor.FromArgb(brick.Style.BackColor.ToArgb())), rect);
                    }
                    graphics.DrawRectangle(XPens.LightGray, rect);
                    XRect textRect = new XRect(rect.X + brick.Padding.Left * scale, rect.Y, Math.Max(rect.Width - (brick.Padding.Left + brick.Padding.Right) * scale, 1), rect.Height);
                    XStringFormat format = brick.HorzAlignment == HorzAlignment.Far ? XStringFormats.CenterRight :
                        brick.HorzAlignment == HorzAlignment.Center ? XStringFormats.Center : XStringFormats.CenterLeft;
                    graphics.DrawString(brick.Text.Replace("\n", " "), brick.Style.Bold ? boldFont : font, XBrushes.Black, textRect, format);
                }
                if (graphics == null)
                {
                    document.AddPage();
                }
                else
                {
                    graphics.Dispose();
                }
                document.Save(filePath);
            }
        }

        /// <summary>Writes an image on one page, scaled to fit.</summary>
        public static void WritePdf(string filePath, Image image)
        {
            using (PdfDocument document = new PdfDocument())
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                PdfPage page = document.AddPage();
                using (XGraphics graphics = XGraphics.FromPdfPage(page))
                using (XImage pdfImage = XImage.FromStream(stream))
                {
                    double scale = Math.Min((PAGE_WIDTH - 2 * MARGIN) / image.Width, (PAGE_HEIGHT - 2 * MARGIN) / image.Height);
                    graphics.DrawImage(pdfImage, MARGIN, MARGIN, image.Width * scale, image.Height * scale);
                }
                document.Save(filePath);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Printing
{
    public class PrintInfoArgs
    {
        public PrintInfoArgs(BaseView view, IBrickGraphics graph)
        {
            View = view;
            Graph = graph;
        }

        public BaseView View { get; private set; }

        public IBrickGraphics Graph { get; private set; }
    }

    public class PrintColumnInfo
    {
        public PrintColumnInfo(GridColumn column, Rectangle bounds)
        {
            Column = column;
            Bounds = bounds;
        }

        public GridColumn Column { get; private set; }

        public Rectangle Bounds { get; private set; }
    }

    /// <summary>Prints a view into bricks.</summary>
    public class BaseViewPrintInfo
    {
        public BaseViewPrintInfo(PrintInfoArgs args)
        {
            View = args.View;
            Graph = args.Graph;
        }

        public BaseView View { get; private set; }

        protected IBrickGraphics Graph { get; private set; }

        /// <summary>Prints the whole view: headers, rows and footer.</summary>
        internal virtual void PrintView(IBrickGraphics graph)
        {
            PrintRows(graph);
        }

        public virtual void PrintRows(IBrickGraphics graph)
        {
        }

        /// <summary>Draws a text brick with the graph's default style.</summary>
        protected ITextBrick DrawTextBrick(IBrickGraphics graph, string text, Rectangle rect, bool applyStyle)
        {
            return ((StandInBrickGraphics)graph).DrawText(text, rect);
        }

        protected void SetDefaultBrickStyle(IBrickGraphics graph, BrickStyle style)
        {
            graph.DefaultBrickStyle = style;
        }
    }

    /// <summary>Prints a grid view row by row: group rows through PrintGroupRow, data rows cell by cell.</summary>
    public class GridViewPrintInfo : BaseViewPrintInfo
    {
        protected int fMaxRowWidth;

        public GridViewPrintInfo(PrintInfoArgs args)
            : base(args)
        {
            Columns = new List<PrintColumnInfo>();
            Bricks = new Dictionary<string, BrickStyle>();
            Bricks["HeaderPanel"] = new BrickStyle(Color.Gainsboro, true);
            Bricks["BandPanel"] = new BrickStyle(Color.Gainsboro, true);
            Bricks["Row"] = new BrickStyle(Color.White, false);
            Bricks["GroupRow"] = new BrickStyle(Color.WhiteSmoke, true);
            Bricks["GroupFooter"] = new BrickStyle(Color.WhiteSmoke, false);
            Bricks["FooterPanel"] = new BrickStyle(Color.Gainsboro, false);
            Indent = 0;
        }

        protected GridView GridView
        {
            get { return (GridView)View; }
        }

        protected int Indent { get; set; }

        protected List<PrintColumnInfo> Columns { get; private set; }

        protected Dictionary<string, BrickStyle> Bricks { get; private set; }

        protected BaseViewInfo ViewViewInfo
        {
            get { return GridView.GetViewInfo(); }
        }

        protected int Y { get; set; }

        protected int CurrentRowHeight
        {
            get { return ((GridViewInfo)ViewViewInfo).MinRowHeight; }
        }

        internal override void PrintView(IBrickGraphics graph)
        {
            int x = 0;
            foreach (GridColumn column in GridView.VisibleColumns)
            {
                Columns.Add(new PrintColumnInfo(column, new Rectangle(x, 0, column.Width, CurrentRowHeight)));
                x += column.Width;
            }
            fMaxRowWidth = x;
            PrintHeader(graph);
            PrintRows(graph);
            PrintFooter(graph);
        }

        internal virtual void PrintHeader(IBrickGraphics graph)
        {
            SetDefaultBrickStyle(graph, Bricks["HeaderPanel"]);
            foreach (PrintColumnInfo column in Columns)
            {
                DrawTextBrick(graph, column.Column.GetCaption(), new Rectangle(column.Bounds.X, Y, column.Bounds.Width, CurrentRowHeight), true);
            }
            Y += CurrentRowHeight;
        }

        /// <summary>Prints every row, groups expanded, with the group footers.</summary>
        public override void PrintRows(IBrickGraphics graph)
        {
            List<int> topLevel = new List<int>();
            if (GridView.GroupedColumns.Count == 0)
            {
                topLevel.AddRange(Enumerable.Range(0, GridView.DataRowCount));
            }
            else
            {
                for (int handle = -1; handle >= -GridView.DataController.GroupCount; handle--)
                {
                    if (GridView.GetRowLevel(handle) == 0)
                    {
                        topLevel.Add(handle);
                    }
                }
            }
            PrintRowHandles(topLevel);
        }

        private void PrintRowHandles(List<int> handles)
        {
            foreach (int handle in handles)
            {
                int level = GridView.GetRowLevel(handle);
                if (handle >= 0)
                {
                    PrintDataRow(handle, level);
                    continue;
                }
                PrintGroupRow(handle, level);
                List<int> children = new List<int>();
                for (int i = 0; i < GridView.GetChildRowCount(handle); i++)
                {
                    children.Add(GridView.GetChildRowHandle(handle, i));
                }
                PrintRowHandles(children);
                PrintGroupFooter(handle);
            }
        }

        protected virtual void PrintGroupRow(int rowHandle, int level)
        {
            SetDefaultBrickStyle(Graph, Bricks["GroupRow"]);
            int x = Indent + level * ((GridViewInfo)ViewViewInfo).LevelIndent;
            DrawTextBrick(Graph, GridView.GetGroupRowDisplayText(rowHandle), new Rectangle(x, Y, Math.Max(fMaxRowWidth - x, 1), CurrentRowHeight), true);
            Y += CurrentRowHeight;
        }

        protected virtual void PrintDataRow(int rowHandle, int level)
        {
            SetDefaultBrickStyle(Graph, Bricks["Row"]);
            foreach (PrintColumnInfo column in Columns)
            {
                ITextBrick brick = DrawTextBrick(Graph, GridView.GetRowCellDisplayText(rowHandle, column.Column),
                    new Rectangle(column.Bounds.X, Y, column.Bounds.Width, CurrentRowHeight), true);
                brick.HorzAlignment = column.Column.AppearanceCell.TextOptions.HAlignment;
            }
            Y += CurrentRowHeight;
        }

        private void PrintGroupFooter(int groupRowHandle)
        {
            List<GridGroupSummaryItem> items = GridView.GroupSummary.Where(s => s.ShowInGroupColumnFooter != null).ToList();
            if (!GridView.OptionsPrint.PrintGroupFooter || GridView.GroupFooterShowMode == GroupFooterShowMode.Hidden || items.Count == 0)
            {
                return;
            }
            SetDefaultBrickStyle(Graph, Bricks["GroupFooter"]);
            foreach (PrintColumnInfo column in Columns)
            {
                GridGroupSummaryItem item = items.FirstOrDefault(s => s.ShowInGroupColumnFooter == column.Column);
                ITextBrick brick = DrawTextBrick(Graph, item != null ? GridView.GetGroupSummaryDisplayText(groupRowHandle, item) : string.Empty,
                    new Rectangle(column.Bounds.X, Y, column.Bounds.Width, CurrentRowHeight), true);
                brick.HorzAlignment = HorzAlignment.Far;
            }
            Y += CurrentRowHeight;
        }

        internal void PrintFooter(IBrickGraphics graph)
        {
            if (!GridView.OptionsView.ShowFooter)
            {
                return;
            }
            SetDefaultBrickStyle(graph, Bricks["FooterPanel"]);
            foreach (PrintColumnInfo column in Columns)
            {
                ITextBrick brick = DrawTextBrick(graph, column.Column.SummaryItem.SummaryType == SummaryItemType.None ? string.Empty : column.Column.SummaryItem.SummaryText,
                    new Rectangle(column.Bounds.X, Y, column.Bounds.Width, CurrentRowHeight), true);
                brick.HorzAlignment = HorzAlignment.Far;
            }
            Y += CurrentRowHeight;
        }
    }

    /// <summary>Prints a banded grid view: the band headers over the column headers.</summary>
    public class BandedGridViewPrintInfo : GridViewPrintInfo
    {
        public BandedGridViewPrintInfo(PrintInfoArgs args)
            : base(args)
        {
        }

        internal override void PrintHeader(IBrickGraphics graph)
        {
            BandedGridView view = (BandedGridView)View;
            if (view.OptionsView.ShowBands)
            {
                SetDefaultBrickStyle(graph, Bricks["BandPanel"]);
                foreach (GridBand band in view.Bands)
                {
                    List<PrintColumnInfo> columns = Columns.Where(c => ((BandedGridColumn)c.Column).OwnerBand == band).ToList();
                    if (columns.Count > 0)
                    {
                        DrawTextBrick(graph, band.Caption, new Rectangle(columns[0].Bounds.X, Y, columns.Sum(c => c.Bounds.Width), CurrentRowHeight), true);
                    }
                }
                Y += CurrentRowHeight;
            }
            base.PrintHeader(graph);
        }
    }

    /// <summary>Prints a card view: each card as the caption: value lines of its visible columns.</summary>
    public class CardViewPrintInfo : BaseViewPrintInfo
    {
        private const int CARD_WIDTH = 300;
        private const int LINE_HEIGHT = 18;

        public CardViewPrintInfo(PrintInfoArgs args)
            : base(args)
        {
        }

        public override void PrintRows(IBrickGraphics graph)
        {
            ColumnView view = (ColumnView)View;
            List<GridColumn> columns = view.VisibleColumns;
            int y = 0;
            for (int handle = 0; handle < view.DataRowCount; handle++)
            {
                foreach (GridColumn column in columns)
                {
                    DrawTextBrick(graph, column.GetCaption().Replace("\n", " ") + ": " + view.GetRowCellDisplayText(handle, column),
                        new Rectangle(0, y, CARD_WIDTH, LINE_HEIGHT), true);
                    y += LINE_HEIGHT;
                }
                y += LINE_HEIGHT / 2;
            }
        }
    }

    public class AdvBandedGridViewPrintInfo : BandedGridViewPrintInfo
    {
        public AdvBandedGridViewPrintInfo(PrintInfoArgs args)
            : base(args)
        {
        }
    }
}
