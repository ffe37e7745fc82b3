// Stand-in for DevExpress WinForms v20.1 (DevExpress.XtraGrid.Views.Base, .Grid, .BandedGrid, .Card): the views
// of a grid. A view reads its rows through its DataController, gives cell values and display texts (the column's
// or its editor's DisplayFormat, then CustomColumnDisplayText), groups, sorts, computes summaries, raises the
// events JalroNix handles, saves and restores its layout (columns, bands, sort and group) as XML, and exports
// itself. Written from the calls of JalroNix.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Printing;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// Imitates the views of a DevExpress grid. ColumnView reads rows and values through its
    /// DataController and builds display texts from the column's format or editor and then
    /// CustomColumnDisplayText. It also shows and closes cell editors, exports its visible rows,
    /// and saves or restores columns and bands as XML. GridView adds groups, summaries, cell
    /// appearance and merging on top of that. The banded and card views mainly add bands and their
    /// own registration names, painters and print infos.
    /// </summary>
    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int listSourceRowIndex, int groupRowHandle)
        {
            Column = column;
            Value = value;
            DisplayText = displayText;
            ListSourceRowIndex = listSourceRowIndex;
            GroupRowHandle = groupRowHandle;
        }

        public GridColumn Column { get; private set; }

        public object Value { get; private set; }

        public string DisplayText { get; set; }

        public int ListSourceRowIndex { get; private set; }

        public int GroupRowHandle { get; private set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class RowObjectCustomDrawEventArgs : EventArgs
    {
        public RowObjectCustomDrawEventArgs(DevExpress.Utils.Drawing.GraphicsCache cache, int rowHandle, GridRowInfo info,
            GridGroupRowPainter painter, AppearanceObject appearance)
        {
            Cache = cache;
            RowHandle = rowHandle;
            Info = info;
            Painter = painter;
            Appearance = appearance;
        }

        public DevExpress.Utils.Drawing.GraphicsCache Cache { get; private set; }

        public Graphics Graphics
        {
            get { return Cache.Graphics; }
        }

        public int RowHandle { get; private set; }

        public GridRowInfo Info { get; private set; }

        public GridGroupRowPainter Painter { get; private set; }

        public AppearanceObject Appearance { get; private set; }

        public Rectangle Bounds
        {
            get { return Info.Bounds; }
        }

        public bool Handled { get; set; }
    }

    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);

    /// <summary>A view of a grid control.</summary>
    [DesignerCategory("Code")]
    public class BaseView : Component, ISupportInitialize
    {
        private GridControl m_GridControl;
        private int m_LockUpdate;
        private BaseViewPainter m_Painter;

        public BaseView()
        {
            Name = string.Empty;
        }

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return m_GridControl; }
            set
            {
                m_GridControl = value;
                m_Painter = null;
            }
        }

        /// <summary>The name under which the view's registrator is registered.</summary>
        protected virtual string ViewName
        {
            get { return "BaseView"; }
        }

        internal string RegistrationName
        {
            get { return ViewName; }
        }

        /// <summary>The painter made by the view's registrator in its grid.</summary>
        internal BaseViewPainter Painter
        {
            get
            {
                if (m_Painter == null)
                {
                    BaseInfoRegistrator registrator = m_GridControl != null ? m_GridControl.AvailableViews[ViewName] : null;
                    m_Painter = registrator != null ? registrator.CreatePainter(this) : CreateDefaultPainter();
                }
                return m_Painter;
            }
        }

        internal virtual BaseViewPainter CreateDefaultPainter()
        {
            return new BaseViewPainter(this);
        }

        internal bool IsLocked
        {
            get { return m_LockUpdate > 0 || (m_GridControl != null && m_GridControl.IsUpdateLocked); }
        }

        public virtual void BeginUpdate()
        {
            m_LockUpdate++;
        }

        public virtual void EndUpdate()
        {
            if (m_LockUpdate > 0)
            {
                m_LockUpdate--;
            }
            if (m_LockUpdate == 0)
            {
                OnUnlocked();
            }
        }

        public void BeginDataUpdate()
        {
            BeginUpdate();
        }

        public virtual void EndDataUpdate()
        {
            EndUpdate();
        }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }

        internal virtual void OnUnlocked()
        {
            Invalidate();
        }

        public void Invalidate()
        {
            if (m_GridControl != null && !IsLocked)
            {
                m_GridControl.Invalidate();
            }
        }

        public virtual BaseViewInfo GetViewInfo()
        {
            return new BaseViewInfo();
        }

        protected virtual BaseViewPrintInfo CreatePrintInfoInstance(PrintInfoArgs args)
        {
            return new BaseViewPrintInfo(args);
        }

        internal BaseViewPrintInfo CreatePrintInfo(PrintInfoArgs args)
        {
            return CreatePrintInfoInstance(args);
        }

        /// <summary>
        /// Writes nothing in this stub's BaseView, whereas DevExpress's BaseView saves the view's
        /// layout. Only ColumnView and its subclasses write XML here.
        /// </summary>
        public virtual void SaveLayoutToStream(Stream stream)
        {
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            RestoreLayoutFromStream(stream, OptionsLayoutBase.FullLayout);
        }

        /// <summary>
        /// Restores nothing in this stub's BaseView, unlike DevExpress, which reads the layout
        /// back. ColumnView overrides it.
        /// </summary>
        public virtual void RestoreLayoutFromStream(Stream stream, OptionsLayoutBase options)
        {
        }
    }

    /// <summary>A view of rows and columns.</summary>
    public class ColumnView : BaseView
    {
        private int m_FocusedRowHandle;
        private GridColumn m_FocusedColumn;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            DataController = new DataController(this);
            FormatConditions = new StyleFormatConditionCollection(this);
        }

        public event CancelEventHandler ShowingEditor;

        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        public GridColumnCollection Columns { get; private set; }

        public DataController DataController { get; private set; }

        public StyleFormatConditionCollection FormatConditions { get; private set; }

        /// <summary>The editor shown in the focused cell, or null.</summary>
        public Control ActiveEditor { get; private set; }

        #region Columns

        /// <summary>The grouped columns by group index.</summary>
        public ReadOnlyCollection<GridColumn> GroupedColumns
        {
            get { return Columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).ToList().AsReadOnly(); }
        }

        /// <summary>The grouped columns then the sorted columns, with their sort order.</summary>
        public GridColumnSortInfoCollection SortInfo
        {
            get
            {
                List<GridColumnSortInfo> list = GroupedColumns
                    .Select(c => new GridColumnSortInfo(c, c.SortOrder == ColumnSortOrder.None ? ColumnSortOrder.Ascending : c.SortOrder)).ToList();
                list.AddRange(Columns.Where(c => c.GroupIndex < 0 && c.SortOrder != ColumnSortOrder.None)
                    .OrderBy(c => c.SortIndex).Select(c => new GridColumnSortInfo(c, c.SortOrder)));
                return new GridColumnSortInfoCollection(list);
            }
        }

        /// <summary>The visible columns in their order.</summary>
        public virtual List<GridColumn> VisibleColumns
        {
            get
            {
                List<GridColumn> visible = Columns.Where(c => c.Visible).Select((c, i) => new { Column = c, Index = i })
                    .OrderBy(x => x.Column.VisibleOrder).ThenBy(x => x.Index).Select(x => x.Column).ToList();
                for (int i = 0; i < visible.Count; i++)
                {
                    visible[i].VisibleOrder = i;
                }
                return visible;
            }
        }

        protected virtual GridColumn CreateColumn()
        {
            return new GridColumn();
        }

        internal GridColumn CreateColumnInstance()
        {
            return CreateColumn();
        }

        /// <summary>Makes a visible column for each field of the rows.</summary>
        public void PopulateColumns()
        {
            PopulateColumns(DataController.GetItemProperties());
        }

        public void PopulateColumns(DataTable table)
        {
            PopulateColumns(((ITypedList)table.DefaultView).GetItemProperties(null));
        }

        private void PopulateColumns(PropertyDescriptorCollection properties)
        {
            BeginUpdate();
            Columns.Clear();
            foreach (PropertyDescriptor property in properties)
            {
                GridColumn column = Columns.AddField(property.Name);
                column.Caption = property.Name;
                column.Visible = true;
            }
            EndUpdate();
        }

        internal virtual void OnColumnsChanged()
        {
            DataController.Invalidate();
            Invalidate();
        }

        internal virtual void OnColumnRemoved(GridColumn column)
        {
            if (m_FocusedColumn == column)
            {
                m_FocusedColumn = null;
            }
        }

        internal virtual void OnColumnPositionChanged(GridColumn column)
        {
            Invalidate();
        }

        internal virtual void OnGroupingChanged(GridColumn column)
        {
            DataController.Invalidate();
            Invalidate();
        }

        #endregion

        #region Data

        /// <summary>Binds the view to rows; a view without columns makes one for each field.</summary>
        internal void SetListSource(object dataSource, string dataMember)
        {
            DataController.SetListSource(dataSource, dataMember);
            if (Columns.Count == 0 && DataController.List != null)
            {
                PopulateColumns();
            }
            m_FocusedRowHandle = 0;
            Invalidate();
        }

        internal virtual void OnDataChanged()
        {
            Invalidate();
        }

        internal virtual void RaiseCustomSummaryCalculate(CustomSummaryEventArgs e)
        {
        }

        public override void EndDataUpdate()
        {
            DataController.Invalidate();
            base.EndDataUpdate();
        }

        public int RowCount
        {
            get { return DataController.VisibleRowCount; }
        }

        public int DataRowCount
        {
            get { return DataController.DataRowCount; }
        }

        public bool IsValidRowHandle(int rowHandle)
        {
            return DataController.IsValidRowHandle(rowHandle);
        }

        public int GetRowHandle(int dataSourceIndex)
        {
            return DataController.GetRowHandle(dataSourceIndex);
        }

        public int GetVisibleRowHandle(int visibleIndex)
        {
            return DataController.GetVisibleRowHandle(visibleIndex);
        }

        public int GetVisibleIndex(int rowHandle)
        {
            return DataController.GetVisibleIndex(rowHandle);
        }

        /// <summary>The row object of the list, a DataRowView for a DataTable.</summary>
        public object GetRow(int rowHandle)
        {
            return DataController.GetListSourceRow(DataController.GetListSourceRowIndex(rowHandle));
        }

        public DataRow GetDataRow(int rowHandle)
        {
            DataRowView rowView = GetRow(rowHandle) as DataRowView;
            return rowView != null ? rowView.Row : null;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (column == null)
            {
                return null;
            }
            if (rowHandle < 0)
            {
                DataController.GroupRow group = DataController.GetGroup(rowHandle);
                return group != null && group.Column == column ? group.Value : null;
            }
            return DataController.GetListSourceRowValue(DataController.GetListSourceRowIndex(rowHandle), column, column.FieldName);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            GridColumn column = Columns[fieldName];
            if (column != null)
            {
                return GetRowCellValue(rowHandle, column);
            }
            return DataController.GetListSourceRowValue(DataController.GetListSourceRowIndex(rowHandle), null, fieldName);
        }

        public object GetListSourceRowCellValue(int listSourceRowIndex, string fieldName)
        {
            return DataController.GetListSourceRowValue(listSourceRowIndex, Columns[fieldName], fieldName);
        }

        public object GetListSourceRowCellValue(int listSourceRowIndex, GridColumn column)
        {
            return DataController.GetListSourceRowValue(listSourceRowIndex, column, column.FieldName);
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            // No CellValueChanged event is raised here, unlike DevExpress's SetRowCellValue. The
            // value goes straight to the DataController and the view is only invalidated.
            DataController.SetListSourceRowValue(DataController.GetListSourceRowIndex(rowHandle), column, value);
            Invalidate();
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            SetRowCellValue(rowHandle, Columns[fieldName], value);
        }

        public void DeleteRow(int rowHandle)
        {
            int listIndex = DataController.GetListSourceRowIndex(rowHandle);
            if (listIndex >= 0)
            {
                DataController.DeleteListSourceRow(listIndex);
                Invalidate();
            }
        }

        public int FocusedRowHandle
        {
            get { return m_FocusedRowHandle; }
            set
            {
                // Stores the handle as given and raises no FocusedRowChanged event, which
                // DevExpress raises when the focused row changes.
                m_FocusedRowHandle = value;
                Invalidate();
            }
        }

        public GridColumn FocusedColumn
        {
            get { return m_FocusedColumn; }
            set
            {
                // Raises no FocusedColumnChanged event, unlike DevExpress. An open editor is left
                // as it is.
                m_FocusedColumn = value;
                Invalidate();
            }
        }

        #endregion

        #region Display text

        /// <summary>The text of a cell: the column's display format, else its editor's, then CustomColumnDisplayText.</summary>
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            if (column == null)
            {
                return string.Empty;
            }
            object value = GetRowCellValue(rowHandle, column);
            int listIndex = rowHandle >= 0 ? DataController.GetListSourceRowIndex(rowHandle) : -1;
            return GetDisplayText(column, value, listIndex, rowHandle < 0 ? rowHandle : 0);
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName)
        {
            return GetRowCellDisplayText(rowHandle, Columns[fieldName]);
        }

        internal string GetDisplayText(GridColumn column, object value, int listSourceRowIndex, int groupRowHandle)
        {
            string text;
            if (!column.DisplayFormat.IsEmpty)
            {
                text = column.DisplayFormat.GetDisplayText(value);
            }
            else if (column.ColumnEdit != null)
            {
                text = column.ColumnEdit.GetDisplayText(value);
            }
            else
            {
                text = FormatInfo.FormatValue(value, null, null);
            }
            if (CustomColumnDisplayText != null)
            {
                CustomColumnDisplayTextEventArgs e = new CustomColumnDisplayTextEventArgs(column, value, text, listSourceRowIndex, groupRowHandle);
                CustomColumnDisplayText(this, e);
                text = e.DisplayText;
            }
            return text;
        }

        #endregion

        #region Editing

        /// <summary>Shows the editor the column's repository item registers, unless ShowingEditor cancels.</summary>
        public void ShowEditor()
        {
            if (m_FocusedColumn == null || !IsValidRowHandle(m_FocusedRowHandle) || m_FocusedRowHandle < 0 || GridControl == null)
            {
                return;
            }
            CancelEventArgs e = new CancelEventArgs();
            if (ShowingEditor != null)
            {
                ShowingEditor(this, e);
            }
            RepositoryItem item = m_FocusedColumn.ColumnEdit ?? new RepositoryItemTextEdit();
            if (e.Cancel || m_FocusedColumn.OptionsColumn.ReadOnly || !EditorRegistrationInfo.Default.Editors.Contains(item.EditorTypeName))
            {
                return;
            }
            HideEditor();
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[item.EditorTypeName];
            Control editor = (Control)Activator.CreateInstance(info.EditorType);
            GridControl.InitEditor(editor, item, GetRowCellValue(m_FocusedRowHandle, m_FocusedColumn), GetCellBounds(m_FocusedRowHandle, m_FocusedColumn));
            ActiveEditor = editor;
        }

        /// <summary>Writes the editor's value to the cell and closes it.</summary>
        public void CloseEditor()
        {
            if (ActiveEditor == null)
            {
                return;
            }
            object value = GridControl.GetEditorValue(ActiveEditor);
            GridColumn column = m_FocusedColumn;
            int rowHandle = m_FocusedRowHandle;
            HideEditor();
            if (column != null)
            {
                SetRowCellValue(rowHandle, column, value);
            }
        }

        public void HideEditor()
        {
            if (ActiveEditor != null)
            {
                Control editor = ActiveEditor;
                ActiveEditor = null;
                editor.Dispose();
            }
        }

        internal virtual Rectangle GetCellBounds(int rowHandle, GridColumn column)
        {
            return Rectangle.Empty;
        }

        #endregion

        #region Export

        /// <summary>The header and the visible rows as shown: group rows give their text, data rows their cells.</summary>
        internal List<object[]> GetExportRows(bool displayText)
        {
            List<GridColumn> columns = VisibleColumns;
            List<object[]> rows = new List<object[]>();
            rows.Add(columns.Select(c => (object)c.GetCaption().Replace("\n", " ")).ToArray());
            for (int i = 0; i < RowCount; i++)
            {
                int handle = GetVisibleRowHandle(i);
                if (handle < 0)
                {
                    rows.Add(new object[] { GetGroupText(handle) });
                    continue;
                }
                rows.Add(columns.Select(c => ExportValue(handle, c, displayText)).ToArray());
            }
            return rows;
        }

        private object ExportValue(int rowHandle, GridColumn column, bool displayText)
        {
            object value = GetRowCellValue(rowHandle, column);
            if (displayText || column.ColumnEdit is RepositoryItemPictureEdit || value == null || value == DBNull.Value ||
                !(value is IConvertible) || value is string || (column.ColumnEdit != null && column.ColumnEdit.ExportMode == ExportMode.DisplayText))
            {
                return GetRowCellDisplayText(rowHandle, column);
            }
            return value;
        }

        internal virtual string GetGroupText(int groupRowHandle)
        {
            return string.Empty;
        }

        public void ExportToXlsx(string filePath)
        {
            StandInExport.WriteXlsx(filePath, GetExportRows(false));
        }

        public void ExportToText(string filePath, TextExportOptions options)
        {
            StandInExport.WriteText(filePath, GetExportRows(true), options.Separator);
        }

        /// <summary>Prints the view through its print info and writes the bricks as a PDF.</summary>
        public void ExportToPdf(string filePath)
        {
            StandInBrickGraphics graph = new StandInBrickGraphics();
            BaseViewPrintInfo printInfo = CreatePrintInfo(new PrintInfoArgs(this, graph));
            printInfo.PrintView(graph);
            StandInExport.WritePdf(filePath, graph);
        }

        #endregion

        #region Layout

        /// <summary>Writes the columns (visibility, order, width, sort, group, band) and bands as XML.</summary>
        public override void SaveLayoutToStream(Stream stream)
        {
            // The XML written here is a small schema of one View element holding Band and Column
            // elements. It is not the XtraSerializer format DevExpress writes, so this stub's
            // restore finds no Band or Column elements in a layout saved by DevExpress.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.CloseOutput = false;
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartElement("View");
                BandedGridView bandedView = this as BandedGridView;
                if (bandedView != null)
                {
                    foreach (GridBand band in bandedView.Bands)
                    {
                        writer.WriteStartElement("Band");
                        writer.WriteAttributeString("Name", band.Name);
                        writer.WriteAttributeString("Caption", band.Caption);
                        writer.WriteEndElement();
                    }
                }
                List<GridColumn> visible = VisibleColumns;
                foreach (GridColumn column in Columns)
                {
                    writer.WriteStartElement("Column");
                    writer.WriteAttributeString("Name", column.Name);
                    writer.WriteAttributeString("Visible", column.Visible.ToString());
                    writer.WriteAttributeString("VisibleIndex", visible.IndexOf(column).ToString());
                    writer.WriteAttributeString("Width", column.Width.ToString());
                    writer.WriteAttributeString("SortOrder", column.SortOrder.ToString());
                    writer.WriteAttributeString("SortIndex", column.SortIndex.ToString());
                    writer.WriteAttributeString("GroupIndex", column.GroupIndex.ToString());
                    BandedGridColumn bandedColumn = column as BandedGridColumn;
                    if (bandedColumn != null && bandedColumn.OwnerBand != null)
                    {
                        writer.WriteAttributeString("Band", bandedColumn.OwnerBand.Name);
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>Restores the columns of a saved layout by name; the view's other columns stay.</summary>
        public override void RestoreLayoutFromStream(Stream stream, OptionsLayoutBase options)
        {
            // The options argument is ignored: each saved column found by name gets its width,
            // sort, group, band and visibility back. DevExpress applies a layout according to the
            // OptionsLayoutBase it is given.
            XmlDocument document = new XmlDocument();
            document.Load(stream);
            BeginDataUpdate();
            BandedGridView bandedView = this as BandedGridView;
            if (bandedView != null)
            {
                foreach (XmlElement element in document.DocumentElement.GetElementsByTagName("Band"))
                {
                    GridBand band = bandedView.Bands[element.GetAttribute("Name")] ?? bandedView.Bands.AddBand(element.GetAttribute("Caption"));
                    band.Name = element.GetAttribute("Name");
                }
            }
            foreach (XmlElement element in document.DocumentElement.GetElementsByTagName("Column"))
            {
                GridColumn column = Columns.ColumnByName(element.GetAttribute("Name"));
                if (column == null)
                {
                    continue;
                }
                column.Width = int.Parse(element.GetAttribute("Width"));
                column.SortIndex = int.Parse(element.GetAttribute("SortIndex"));
                column.SortOrder = (ColumnSortOrder)Enum.Parse(typeof(ColumnSortOrder), element.GetAttribute("SortOrder"));
                column.GroupIndex = int.Parse(element.GetAttribute("GroupIndex"));
                BandedGridColumn bandedColumn = column as BandedGridColumn;
                if (bandedColumn != null && bandedView != null && element.HasAttribute("Band"))
                {
                    bandedColumn.OwnerBand = bandedView.Bands[element.GetAttribute("Band")];
                }
                int visibleIndex = int.Parse(element.GetAttribute("VisibleIndex"));
                column.Visible = bool.Parse(element.GetAttribute("Visible"));
                if (column.Visible && visibleIndex >= 0)
                {
                    column.VisibleOrder = visibleIndex - 0.25;
                }
            }
            EndDataUpdate();
        }

        #endregion
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GroupFooterShowMode
    {
        Hidden,
        VisibleIfExpanded,
        VisibleAlways
    }

    public class GridOptionsView
    {
        public GridOptionsView()
        {
            ShowVerticalLines = DefaultBoolean.Default;
            ShowHorizontalLines = DefaultBoolean.Default;
            ColumnAutoWidth = true;
            ShowBands = true;
        }

        public DefaultBoolean ShowVerticalLines { get; set; }

        public DefaultBoolean ShowHorizontalLines { get; set; }

        public bool ShowFooter { get; set; }

        public bool ColumnAutoWidth { get; set; }

        public bool AllowCellMerge { get; set; }

        public bool RowAutoHeight { get; set; }

        public bool ShowBands { get; set; }
    }

    public class GridOptionsPrint
    {
        public GridOptionsPrint()
        {
            AutoWidth = true;
            PrintGroupFooter = true;
        }

        public bool AutoWidth { get; set; }

        public bool PrintGroupFooter { get; set; }
    }

    public class GridOptionsMenu
    {
        public bool EnableFooterMenu { get; set; }
    }

    public class GridViewAppearances
    {
        public GridViewAppearances()
        {
            HeaderPanel = new AppearanceObject();
            BandPanel = new AppearanceObject();
            Row = new AppearanceObject();
            GroupRow = new AppearanceObject();
            GroupRow.BackColor = SystemColors.ControlLight;
            FooterPanel = new AppearanceObject();
        }

        public AppearanceObject HeaderPanel { get; private set; }

        public AppearanceObject BandPanel { get; private set; }

        public AppearanceObject Row { get; private set; }

        public AppearanceObject GroupRow { get; private set; }

        public AppearanceObject FooterPanel { get; private set; }
    }

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, object cellValue, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public object CellValue { get; private set; }

        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class CellMergeEventArgs : EventArgs
    {
        public CellMergeEventArgs(GridColumn column, int rowHandle1, int rowHandle2, object cellValue1, object cellValue2)
        {
            Column = column;
            RowHandle1 = rowHandle1;
            RowHandle2 = rowHandle2;
            CellValue1 = cellValue1;
            CellValue2 = cellValue2;
        }

        public GridColumn Column { get; private set; }

        public int RowHandle1 { get; private set; }

        public int RowHandle2 { get; private set; }

        public object CellValue1 { get; private set; }

        public object CellValue2 { get; private set; }

        public bool Merge { get; set; }

        public bool Handled { get; set; }
    }

    public delegate void CellMergeEventHandler(object sender, CellMergeEventArgs e);

    /// <summary>A view of rows in a table, with groups, summaries and cell merging.</summary>
    public class GridView : ColumnView
    {
        /// <summary>
        /// DevExpress's default GroupFormat also holds an [#image] tag before the value, which this
        /// stub's default leaves out. Group texts built here therefore show no image placeholder.
        /// </summary>
        private const string DEFAULT_GROUP_FORMAT = "{0}: {1} {2}";
        private bool m_GroupingEndPending;
        private int m_LockSummary;

        public GridView()
            : this(null)
        {
        }

        public GridView(GridControl grid)
        {
            GridControl = grid;
            OptionsView = new GridOptionsView();
            OptionsPrint = new GridOptionsPrint();
            OptionsMenu = new GridOptionsMenu();
            Appearance = new GridViewAppearances();
            GroupSummary = new GridGroupSummaryItemCollection();
            GroupFormat = DEFAULT_GROUP_FORMAT;
            GroupFooterShowMode = GroupFooterShowMode.VisibleIfExpanded;
            LevelIndent = -1;
            RowHeight = -1;
            ColumnPanelRowHeight = -1;
            BestFitMaxRowCount = -1;
        }

        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;

        public event RowCellStyleEventHandler RowCellStyle;

        public event CellMergeEventHandler CellMerge;

        public event EventHandler EndGrouping;

        public event EventHandler ColumnPositionChanged;

        public event CustomSummaryEventHandler CustomSummaryCalculate;

        protected override string ViewName
        {
            get { return "GridView"; }
        }

        public GridOptionsView OptionsView { get; private set; }

        public GridOptionsPrint OptionsPrint { get; private set; }

        public GridOptionsMenu OptionsMenu { get; private set; }

        public GridViewAppearances Appearance { get; private set; }

        public GridGroupSummaryItemCollection GroupSummary { get; private set; }

        public string GroupFormat { get; set; }

        public GroupFooterShowMode GroupFooterShowMode { get; set; }

        public int LevelIndent { get; set; }

        public int RowHeight { get; set; }

        public int ColumnPanelRowHeight { get; set; }

        public int BestFitMaxRowCount { get; set; }

        /// <summary>The index of the first visible row shown.</summary>
        public int TopRowIndex { get; set; }

        internal override BaseViewPainter CreateDefaultPainter()
        {
            return new GridPainter(this);
        }

        #region Groups

        public bool IsGroupRow(int rowHandle)
        {
            return rowHandle < 0 && DataController.IsValidRowHandle(rowHandle);
        }

        public int GetChildRowCount(int rowHandle)
        {
            return DataController.GetChildRowCount(rowHandle);
        }

        public int GetChildRowHandle(int rowHandle, int childIndex)
        {
            return DataController.GetChildRowHandle(rowHandle, childIndex);
        }

        public int GetRowLevel(int rowHandle)
        {
            return DataController.GetRowLevel(rowHandle);
        }

        public int GetDataRowHandleByGroupRowHandle(int groupRowHandle)
        {
            DataController.GroupRow group = DataController.GetGroup(groupRowHandle);
            return group != null ? group.FirstDataHandle : DataController.InvalidRow;
        }

        public void ExpandAllGroups()
        {
            DataController.ExpandAll();
            Invalidate();
        }

        public bool GetRowExpanded(int rowHandle)
        {
            return DataController.IsGroupExpanded(rowHandle);
        }

        public void SetRowExpanded(int rowHandle, bool expanded)
        {
            DataController.SetGroupExpanded(rowHandle, expanded);
            Invalidate();
        }

        internal override void OnGroupingChanged(GridColumn column)
        {
            base.OnGroupingChanged(column);
            m_GroupingEndPending = true;
            if (!IsLocked)
            {
                RaiseEndGrouping();
            }
        }

        internal override void OnUnlocked()
        {
            base.OnUnlocked();
            if (m_GroupingEndPending && !IsLocked)
            {
                RaiseEndGrouping();
            }
        }

        private void RaiseEndGrouping()
        {
            m_GroupingEndPending = false;
            if (EndGrouping != null)
            {
                EndGrouping(this, EventArgs.Empty);
            }
        }

        internal override void OnColumnPositionChanged(GridColumn column)
        {
            base.OnColumnPositionChanged(column);
            if (!IsLocked && ColumnPositionChanged != null)
            {
                ColumnPositionChanged(column, EventArgs.Empty);
            }
        }

        /// <summary>The group text of a group row with the GroupFormat: {0} caption, {1} value, {2} summaries.</summary>
        public string GetGroupRowDisplayText(int rowHandle)
        {
            DataController.GroupRow group = DataController.GetGroup(rowHandle);
            if (group == null)
            {
                return string.Empty;
            }
            string valueText = GetDisplayText(group.Column, group.Value, DataController.GetListSourceRowIndex(group.FirstDataHandle), rowHandle);
            string summaryText = string.Join(" ", GroupSummary.Where(s => s.ShowInGroupColumnFooter == null && string.IsNullOrEmpty(s.ShowInGroupColumnFooterName))
                .Select(s => GetGroupSummaryDisplayText(rowHandle, s)).Where(t => !string.IsNullOrEmpty(t)));
            return string.Format(GroupFormat, group.Column.GetCaption(), valueText, summaryText).Trim();
        }

        internal override string GetGroupText(int groupRowHandle)
        {
            return GetGroupRowDisplayText(groupRowHandle);
        }

        #endregion

        #region Summaries

        public void BeginSummaryUpdate()
        {
            m_LockSummary++;
        }

        public void EndSummaryUpdate()
        {
            if (m_LockSummary > 0)
            {
                m_LockSummary--;
            }
            Invalidate();
        }

        /// <summary>The values of the group summaries of a group row, by summary item.</summary>
        public Hashtable GetGroupSummaryValues(int rowHandle)
        {
            Hashtable values = new Hashtable();
            foreach (GridGroupSummaryItem item in GroupSummary)
            {
                values[item] = DataController.CalcSummary(item, DataController.GetGroupDataRowHandles(rowHandle), rowHandle);
            }
            return values;
        }

        public object GetGroupSummaryValue(int rowHandle, GridGroupSummaryItem item)
        {
            return DataController.CalcSummary(item, DataController.GetGroupDataRowHandles(rowHandle), rowHandle);
        }

        public string GetGroupSummaryDisplayText(int rowHandle, GridGroupSummaryItem item)
        {
            return item.GetDisplayText(GetGroupSummaryValue(rowHandle, item), false);
        }

        internal override void RaiseCustomSummaryCalculate(CustomSummaryEventArgs e)
        {
            if (CustomSummaryCalculate != null)
            {
                CustomSummaryCalculate(this, e);
            }
        }

        #endregion

        #region Cells

        public void SelectCell(int rowHandle, GridColumn column)
        {
            // Moves the focus to the cell here. In DevExpress, SelectCell adds the cell to the
            // selection of a multi-select view and does not move the focus.
            FocusedRowHandle = rowHandle;
            FocusedColumn = column;
        }

        /// <summary>The appearance of a cell: the column's, the conditional formats met, then RowCellStyle.</summary>
        internal AppearanceObject GetCellAppearance(int rowHandle, GridColumn column, object value)
        {
            AppearanceObject appearance = new AppearanceObject();
            appearance.Assign(Appearance.Row);
            if (!column.AppearanceCell.BackColor.IsEmpty)
            {
                appearance.BackColor = column.AppearanceCell.BackColor;
            }
            appearance.TextOptions.HAlignment = column.AppearanceCell.TextOptions.HAlignment;
            foreach (StyleFormatCondition condition in FormatConditions)
            {
                bool fits = condition.Column == null ? false : condition.IsFit(GetRowCellValue(rowHandle, condition.Column));
                if (fits && (condition.ApplyToRow || condition.Column == column) && condition.Appearance.Options.UseBackColor)
                {
                    appearance.BackColor = condition.Appearance.BackColor;
                }
            }
            if (RowCellStyle != null)
            {
                RowCellStyle(this, new RowCellStyleEventArgs(rowHandle, column, value, appearance));
            }
            return appearance;
        }

        /// <summary>Whether a cell merges with the one above: CellMerge decides, else equal values do.</summary>
        internal bool IsCellMerged(GridColumn column, int rowHandleAbove, int rowHandle)
        {
            if (!OptionsView.AllowCellMerge || column.OptionsColumn.AllowMerge == DefaultBoolean.False || rowHandleAbove < 0 || rowHandle < 0)
            {
                return false;
            }
            object value1 = GetRowCellValue(rowHandleAbove, column);
            object value2 = GetRowCellValue(rowHandle, column);
            CellMergeEventArgs e = new CellMergeEventArgs(column, rowHandleAbove, rowHandle, value1, value2);
            if (CellMerge != null)
            {
                CellMerge(this, e);
            }
            return e.Handled ? e.Merge : DataController.CompareValues(value1, value2) == 0;
        }

        /// <summary>Raises CustomDrawGroupRow; true when the handler drew the row.</summary>
        internal bool RaiseCustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
        {
            if (CustomDrawGroupRow != null)
            {
                CustomDrawGroupRow(this, e);
            }
            return e.Handled;
        }

        /// <summary>Sets each visible column's width to its widest text among the first rows.</summary>
        public void BestFitColumns()
        {
            int maxRows = BestFitMaxRowCount > 0 ? Math.Min(BestFitMaxRowCount, DataRowCount) : DataRowCount;
            Font font = Appearance.Row.Font;
            foreach (GridColumn column in VisibleColumns)
            {
                if (column.OptionsColumn.FixedWidth)
                {
                    continue;
                }
                int width = column.GetCaption().Split('\n').Max(line => TextRenderer.MeasureText(line, font).Width);
                for (int handle = 0; handle < maxRows; handle++)
                {
                    width = Math.Max(width, TextRenderer.MeasureText(GetRowCellDisplayText(handle, column), font).Width);
                }
                column.Width = width + 12;
            }
            Invalidate();
        }

        #endregion

        internal override Rectangle GetCellBounds(int rowHandle, GridColumn column)
        {
            return ((GridViewInfo)GetViewInfo()).GetCellBounds(rowHandle, column);
        }

        private GridViewInfo m_ViewInfo;

        /// <summary>The layout being drawn, or the layout of the view now in its grid.</summary>
        public override BaseViewInfo GetViewInfo()
        {
            if (m_ViewInfo != null)
            {
                return m_ViewInfo;
            }
            // Outside drawing, every call lays the view out afresh, in the grid's view bounds or,
            // without a sized grid, in a fixed 800 by 600 area. DevExpress returns the layout the
            // view keeps.
            GridViewInfo info = new GridViewInfo(this);
            info.Calc(GridControl != null && !GridControl.ClientRectangle.IsEmpty ? GridControl.ViewBounds : new Rectangle(0, 0, 800, 600));
            return info;
        }

        /// <summary>Lays the view out in its bounds; the layout stays valid while the view is drawn.</summary>
        internal GridViewInfo CalcViewInfo(Rectangle bounds)
        {
            m_ViewInfo = new GridViewInfo(this);
            m_ViewInfo.Calc(bounds);
            return m_ViewInfo;
        }

        internal void ReleaseViewInfo()
        {
            m_ViewInfo = null;
        }

        protected override BaseViewPrintInfo CreatePrintInfoInstance(PrintInfoArgs args)
        {
            return new GridViewPrintInfo(args);
        }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>A grid view whose columns show under bands; a column without band isn't shown.</summary>
    public class BandedGridView : GridView
    {
        public BandedGridView()
            : this(null)
        {
        }

        public BandedGridView(GridControl grid)
            : base(grid)
        {
            Bands = new GridBandCollection(this);
            BandPanelRowHeight = -1;
        }

        public GridBandCollection Bands { get; private set; }

        public int BandPanelRowHeight { get; set; }

        protected override string ViewName
        {
            get { return "BandedGridView"; }
        }

        protected override GridColumn CreateColumn()
        {
            return new BandedGridColumn();
        }

        internal override BaseViewPainter CreateDefaultPainter()
        {
            return new DevExpress.XtraGrid.Views.BandedGrid.Drawing.BandedGridPainter(this);
        }

        /// <summary>The visible columns of the visible bands, band by band.</summary>
        public override List<GridColumn> VisibleColumns
        {
            get
            {
                List<GridColumn> ordered = base.VisibleColumns;
                if (Bands == null)
                {
                    return ordered;
                }
                return Bands.Where(b => b.Visible).SelectMany(b => ordered.Where(c => ((BandedGridColumn)c).OwnerBand == b)).ToList();
            }
        }

        internal override void OnColumnRemoved(GridColumn column)
        {
            base.OnColumnRemoved(column);
            BandedGridColumn bandedColumn = column as BandedGridColumn;
            if (bandedColumn != null)
            {
                bandedColumn.OwnerBand = null;
            }
        }

        protected override BaseViewPrintInfo CreatePrintInfoInstance(PrintInfoArgs args)
        {
            return new BandedGridViewPrintInfo(args);
        }
    }

    public class AdvBandedGridView : BandedGridView
    {
        public AdvBandedGridView()
            : this(null)
        {
        }

        public AdvBandedGridView(GridControl grid)
            : base(grid)
        {
        }

        protected override string ViewName
        {
            get { return "AdvBandedGridView"; }
        }

        protected override BaseViewPrintInfo CreatePrintInfoInstance(PrintInfoArgs args)
        {
            return new AdvBandedGridViewPrintInfo(args);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Card
{
    /// <summary>A view showing each row as a card of caption and value lines.</summary>
    public class CardView : DevExpress.XtraGrid.Views.Base.ColumnView
    {
        public CardView()
            : this(null)
        {
        }

        public CardView(GridControl grid)
        {
            GridControl = grid;
        }

        protected override string ViewName
        {
            get { return "CardView"; }
        }

        internal override BaseViewPainter CreateDefaultPainter()
        {
            return new DevExpress.XtraGrid.Views.Card.Drawing.CardPainter(this);
        }

        protected override BaseViewPrintInfo CreatePrintInfoInstance(PrintInfoArgs args)
        {
            return new CardViewPrintInfo(args);
        }
    }
}
