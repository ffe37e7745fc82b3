/*
 * Declares the shared enumerations and one control interface in the JalroNix namespace. None of
 * the enums assign explicit values, so each member's underlying int is its position in the
 * declaration.
 */
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using WFC = System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using SD = System.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using GridColumn = DevExpress.XtraGrid.Columns.GridColumn;
using PixelFormat = System.Drawing.Imaging.PixelFormat;
using Bitmap = System.Drawing.Bitmap;
using WM = System.Windows.Media;

namespace JalroNix
{
    /// <summary>
    /// Members are numbered from zero in declaration order: InsertRow is 0, DeleteRow 1, and
    /// ExportToExcel 9. Inserting or reordering members changes the integer of every later member.
    /// </summary>
    public enum LANRERIAGridContextMenu
    {
        InsertRow, DeleteRow, UnDeleteRow, ForceCloseRow, RecallForceClosedRow, CopyRow, 
        CancelRow, RecallCanceledRow, RowDetail, ExportToExcel, ExportToPDF, ExportToCSV, Misc1, Misc2, Misc3, Misc4, Misc5, ConfigureGrid, ImportDataFromExcel, 
        PrintRow, PrintPreviewRow, AttachFile, ViewAttachedFile, RemoveAttachedFile
    }

    /// <summary>
    /// This ExportToExcel is 0, while the grid menu's ExportToExcel is 9. The two are distinct
    /// types and need a cast to convert.
    /// </summary>
    public enum LANRERIATextListContextMenu
    {
        ExportToExcel, ExportToPDF, ExportToCSV, SelectAll, UnSelectAll, InvertSelection, ConfigureList,
        ExportModeFull, SaveUserSelection, LoadUserSelection, RefreshListData
    }

    /// <summary>
    /// Nothing is 0, so a defaulted or uninitialized status field reads as Nothing.
    /// </summary>
    public enum LANRERIAGridRowStatus { Nothing, New, Updated, Deleted, UnDeleted }
    public enum LANRERIAGridColumnType { TextBox, CheckBox, ComboBox, DecimalBox, LabelWithButton, Date, Time, MultiComboBox, MemoBox, PopupContainer, MemoBoxEx, Image }
    public enum LANRERIARowDeleteAction { MarkForDelete, Remove }
    public enum LANRERIADefaultDateInTimeMode { Server, Control, ServerMinimum, ColumnBased, FixedDate }
    public enum LANRERIAGridContextMenuMode { Master, Entry, None }
                
    /// <summary>
    /// Implementers must supply all five properties with both getters and setters.
    /// </summary>
    public interface IFCAUserControl
    {
        bool LANRERIAVisibility { get; set; }
        LANRERIALabel ControlLabel { get; set; }
        bool SupressSendTabKey { get; set; }
        string ControlUniqueName { get; set; }
        LANRERIASoftUtility.LANRERIADataType DataType { get; set; }
    }
}
