// Stand-in for DevExpress WinForms v20.1 (DevExpress.XtraGrid.GridControl, DevExpress.XtraGrid.Registrator and
// DevExpress.XtraEditors.GridLookUpEdit): the grid control registers its views through registrators, makes its
// default view, binds its main view to its DataSource, calls OnEndInit at EndInit, draws its main view with
// the painter the view's registrator makes, and lets the user sort, move columns, expand groups and edit cells
// with the editor registered for the column's repository item. Written from the calls of JalroNix.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid.Registrator
{
    /// <summary>Makes the views of one name and their painters.</summary>
    public class BaseInfoRegistrator
    {
        public virtual string ViewName
        {
            get { return "BaseView"; }
        }

        public virtual BaseView CreateView(GridControl grid)
        {
            return new BaseView();
        }

        public virtual BaseViewPainter CreatePainter(BaseView view)
        {
            return new BaseViewPainter(view);
        }
    }

    public class GridInfoRegistrator : BaseInfoRegistrator
    {
        public override string ViewName
        {
            get { return "GridView"; }
        }

        public override BaseView CreateView(GridControl grid)
        {
            return new GridView(grid);
        }

        public override BaseViewPainter CreatePainter(BaseView view)
        {
            return new GridPainter((GridView)view);
        }
    }

    public class BandedGridInfoRegistrator : GridInfoRegistrator
    {
        public override string ViewName
        {
            get { return "BandedGridView"; }
        }

        public override BaseView CreateView(GridControl grid)
        {
            return new BandedGridView(grid);
        }

        public override BaseViewPainter CreatePainter(BaseView view)
        {
            return new DevExpress.XtraGrid.Views.BandedGrid.Drawing.BandedGridPainter((BandedGridView)view);
        }
    }

    public class AdvBandedGridInfoRegistrator : BandedGridInfoRegistrator
    {
        public override string ViewName
        {
            get { return "AdvBandedGridView"; }
        }

        public override BaseView CreateView(GridControl grid)
        {
            return new AdvBandedGridView(grid);
        }
    }

    public class CardInfoRegistrator : BaseInfoRegistrator
    {
        public override string ViewName
        {
            get { return "CardView"; }
        }

        public override BaseView CreateView(GridControl grid)
        {
            return new CardView(grid);
        }

        public override BaseViewPainter CreatePainter(BaseView view)
        {
            return new DevExpress.XtraGrid.Views.Card.Drawing.CardPainter((CardView)view);
        }
    }

    /// <summary>The registrators of a grid by view name; a later one of a name replaces the earlier.</summary>
    public class InfoCollection : KeyedCollection<string, BaseInfoRegistrator>
    {
        public new BaseInfoRegistrator this[string viewName]
        {
            get { return Contains(viewName) ? base[viewName] : null; }
        }

        public new void Add(BaseInfoRegistrator registrator)
        {
            if (Contains(registrator.ViewName))
            {
                Remove(registrator.ViewName);
            }
            base.Add(registrator);
        }

        protected override string GetKeyForItem(BaseInfoRegistrator item)
        {
            return item.ViewName;
        }
    }
}

namespace DevExpress.XtraGrid
{
    /// <summary>The views of a grid control.</summary>
    public class ViewRepositoryCollection : Collection<BaseView>
    {
        private readonly GridControl m_Grid;

        public ViewRepositoryCollection(GridControl grid)
        {
            m_Grid = grid;
        }

        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views)
            {
                if (!Contains(view))
                {
                    Add(view);
                }
            }
        }

        protected override void InsertItem(int index, BaseView item)
        {
            base.InsertItem(index, item);
            item.GridControl = m_Grid;
        }
    }

    /// <summary>Shows the rows of its DataSource through its main view.</summary>
    public class GridControl : Control, ISupportInitialize
    {
        private readonly InfoCollection m_AvailableViews = new InfoCollection();
        private readonly ViewRepositoryCollection m_ViewCollection;
        /// <summary>
        /// The stub scrolls rows only, through this single vertical scroll bar docked at the right;
        /// it has no horizontal scrolling, unlike the DevExpress grid, which scrolls sideways when
        /// its columns are wider than the view.
        /// </summary>
        private readonly VScrollBar m_ScrollBar;
        private BaseView m_MainView;
        private object m_DataSource;
        private string m_DataMember;
        private int m_InitCount;
        private int m_LockUpdate;
        private GridColumn m_PressedColumn;

        public GridControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.Selectable, true);
            m_ViewCollection = new ViewRepositoryCollection(this);
            RegisterAvailableViewsCore(m_AvailableViews);
            m_ScrollBar = new VScrollBar();
            m_ScrollBar.Dock = DockStyle.Right;
            m_ScrollBar.Scroll += ScrollBar_Scroll;
            Controls.Add(m_ScrollBar);
            BackColor = SystemColors.Window;
        }

        internal event Action<int> RowClicked;

        public InfoCollection AvailableViews
        {
            get { return m_AvailableViews; }
        }

        public ViewRepositoryCollection ViewCollection
        {
            get { return m_ViewCollection; }
        }

        /// <summary>The view shown; a grid without one makes its default view.</summary>
        public BaseView MainView
        {
            get
            {
                if (m_MainView == null && m_InitCount == 0 && !IsDisposed)
                {
                    MainView = CreateDefaultView();
                }
                return m_MainView;
            }
            set
            {
                if (m_MainView == value)
                {
                    return;
                }
                m_MainView = value;
                if (value != null)
                {
                    if (!m_ViewCollection.Contains(value))
                    {
                        m_ViewCollection.Add(value);
                    }
                    value.GridControl = this;
                    BindMainView(true);
                }
                Invalidate();
            }
        }

        public object DataSource
        {
            get { return m_DataSource; }
            set
            {
                m_DataSource = value;
                BindMainView();
            }
        }

        public string DataMember
        {
            get { return m_DataMember; }
            set
            {
                m_DataMember = value;
                BindMainView();
            }
        }

        /// <summary>Binds the main view to the grid's rows; a view made the main view keeps its own rows when the grid has none.</summary>
        private void BindMainView(bool keepViewRows = false)
        {
            ColumnView view = m_MainView as ColumnView;
            if (view != null && !(keepViewRows && m_DataSource == null))
            {
                view.SetListSource(m_DataSource, m_DataMember);
            }
            Invalidate();
        }

        internal bool IsUpdateLocked
        {
            get { return m_LockUpdate > 0 || m_InitCount > 0; }
        }

        public void BeginUpdate()
        {
            m_LockUpdate++;
        }

        public void EndUpdate()
        {
            if (m_LockUpdate > 0)
            {
                m_LockUpdate--;
            }
            if (!IsUpdateLocked)
            {
                foreach (BaseView view in m_ViewCollection.ToList())
                {
                    view.OnUnlocked();
                }
                Invalidate();
            }
        }

        public void BeginInit()
        {
            m_InitCount++;
        }

        public void EndInit()
        {
            if (m_InitCount > 0)
            {
                m_InitCount--;
            }
            if (m_InitCount == 0)
            {
                OnEndInit();
            }
        }

        /// <summary>Called when the initialization ends; makes the default view when there is none.</summary>
        protected virtual void OnEndInit()
        {
            if (m_MainView == null)
            {
                MainView = CreateDefaultView();
            }
        }

        protected virtual BaseView CreateDefaultView()
        {
            return CreateView("GridView");
        }

        protected virtual void RegisterAvailableViewsCore(InfoCollection collection)
        {
            collection.Add(new GridInfoRegistrator());
            collection.Add(new BandedGridInfoRegistrator());
            collection.Add(new AdvBandedGridInfoRegistrator());
            collection.Add(new CardInfoRegistrator());
        }

        /// <summary>Makes a view through the registrator of its name.</summary>
        public BaseView CreateView(string name)
        {
            BaseInfoRegistrator registrator = m_AvailableViews[name];
            if (registrator == null)
            {
                throw new ArgumentException("No view is registered under the name " + name);
            }
            BaseView view = registrator.CreateView(this);
            view.GridControl = this;
            return view;
        }

        #region Export

        private ColumnView ExportView
        {
            get
            {
                ColumnView view = MainView as ColumnView;
                if (view == null)
                {
                    throw new InvalidOperationException("The grid has no view to export.");
                }
                return view;
            }
        }

        public void ExportToXlsx(string filePath)
        {
            ExportView.ExportToXlsx(filePath);
        }

        public void ExportToPdf(string filePath)
        {
            ExportView.ExportToPdf(filePath);
        }

        public void ExportToText(string filePath, TextExportOptions options)
        {
            ExportView.ExportToText(filePath, options);
        }

        #endregion

        #region Painting and mouse

        internal Rectangle ViewBounds
        {
            get
            {
                Rectangle bounds = ClientRectangle;
                bounds.Width -= m_ScrollBar.Width;
                return bounds;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (MainView == null)
            {
                return;
            }
            using (GraphicsCache cache = new GraphicsCache(e.Graphics))
            {
                MainView.Painter.Draw(cache, ViewBounds);
            }
            ColumnView view = m_MainView as ColumnView;
            GridView gridView = m_MainView as GridView;
            if (view != null)
            {
                int pageRows = gridView != null ? ((GridViewInfo)gridView.GetViewInfo()).RowsInfo.Count : view.RowCount;
                m_ScrollBar.Maximum = Math.Max(view.RowCount - 1, 0);
                m_ScrollBar.LargeChange = Math.Max(pageRows, 1);
                m_ScrollBar.Enabled = pageRows < view.RowCount;
            }
        }

        private void ScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            GridView view = m_MainView as GridView;
            if (view != null)
            {
                view.TopRowIndex = e.NewValue;
                Invalidate();
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            GridView view = m_MainView as GridView;
            if (view != null)
            {
                view.TopRowIndex = Math.Max(0, Math.Min(view.RowCount - 1, view.TopRowIndex - Math.Sign(e.Delta) * 3));
                m_ScrollBar.Value = Math.Min(view.TopRowIndex, m_ScrollBar.Maximum);
                Invalidate();
            }
        }

        private GridColumn HitColumnHeader(GridViewInfo info, Point point)
        {
            GridColumnInfoArgs column = info.ColumnsInfo.FirstOrDefault(c => c.Bounds.Contains(point));
            return column != null ? column.Column : null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            GridView view = m_MainView as GridView;
            if (view == null || e.Button != MouseButtons.Left)
            {
                return;
            }
            view.CloseEditor();
            GridViewInfo info = (GridViewInfo)view.GetViewInfo();
            m_PressedColumn = HitColumnHeader(info, e.Location);
            GridRowInfo row = info.RowsInfo.FirstOrDefault(r => r.Bounds.Contains(e.Location) && !r.IsGroupFooter);
            if (row == null)
            {
                return;
            }
            if (row is GridGroupRowInfo)
            {
                view.SetRowExpanded(row.RowHandle, !view.GetRowExpanded(row.RowHandle));
                return;
            }
            GridColumnInfoArgs column = info.ColumnsInfo.FirstOrDefault(c => e.X >= c.Bounds.Left && e.X < c.Bounds.Right);
            view.SelectCell(row.RowHandle, column != null ? column.Column : view.FocusedColumn);
            if (RowClicked != null)
            {
                RowClicked(row.RowHandle);
            }
            EditorButton pressed = column == null ? null : GridPainter.GetCellButtons(column.Column.ColumnEdit, info.GetCellBounds(row.RowHandle, column.Column), view.Appearance.Row.Font)
                .Where(b => b.Value.Contains(e.Location)).Select(b => b.Key).FirstOrDefault();
            if (pressed != null)
            {
                view.ShowEditor();
                ButtonEdit editor = view.ActiveEditor as ButtonEdit;
                if (editor != null)
                {
                    editor.PerformClick(pressed);
                }
            }
        }

        /// <summary>A click on a header sorts by it; a header dropped on another moves the column there.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            GridView view = m_MainView as GridView;
            GridColumn pressed = m_PressedColumn;
            m_PressedColumn = null;
            if (view == null || pressed == null)
            {
                return;
            }
            GridColumn target = HitColumnHeader((GridViewInfo)view.GetViewInfo(), e.Location);
            if (target == pressed)
            {
                if (pressed.OptionsColumn.AllowSort != DevExpress.Utils.DefaultBoolean.False)
                {
                    pressed.SortOrder = pressed.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
                }
                return;
            }
            if (target == null)
            {
                return;
            }
            BandedGridColumn bandedTarget = target as BandedGridColumn;
            BandedGridColumn bandedPressed = pressed as BandedGridColumn;
            if (bandedTarget != null && bandedPressed != null && bandedTarget.OwnerBand != bandedPressed.OwnerBand)
            {
                view.BeginUpdate();
                pressed.VisibleOrder = target.VisibleOrder - 0.5;
                view.EndUpdate();
                bandedPressed.OwnerBand = bandedTarget.OwnerBand;
                return;
            }
            pressed.VisibleIndex = target.VisibleIndex;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            ColumnView view = m_MainView as ColumnView;
            if (view != null && view.FocusedColumn != null && !view.GetCellBounds(view.FocusedRowHandle, view.FocusedColumn).IsEmpty)
            {
                view.ShowEditor();
            }
        }

        #endregion

        #region In-place editors

        /// <summary>Places an in-place editor over a cell with the settings of the column's repository item.</summary>
        internal void InitEditor(Control editor, RepositoryItem item, object value, Rectangle bounds)
        {
            // Only TextEdit, CheckEdit and ComboBoxEdit editors get the repository item's settings
            // and the cell value in this stub; an editor of any other type is only placed, focused
            // and given the Leave handler, and GetEditorValue reads its Text. In DevExpress, every
            // in-place editor takes its settings from the column's repository item and gets the
            // cell value.
            TextEdit textEdit = editor as TextEdit;
            CheckEdit checkEdit = editor as CheckEdit;
            ComboBoxEdit comboEdit = editor as ComboBoxEdit;
            if (textEdit != null)
            {
                textEdit.Properties.Assign(item);
                textEdit.EditValue = item.EditFormat.IsEmpty ? value : item.EditFormat.GetDisplayText(value);
            }
            else if (checkEdit != null)
            {
                checkEdit.Properties.Assign(item);
                checkEdit.EditValue = value;
            }
            else if (comboEdit != null)
            {
                comboEdit.Properties.Assign(item);
                comboEdit.EditValue = value;
            }
            editor.Bounds = bounds;
            Controls.Add(editor);
            editor.BringToFront();
            editor.Focus();
            editor.Leave += delegate
            {
                ColumnView view = m_MainView as ColumnView;
                if (view != null && view.ActiveEditor == editor)
                {
                    view.CloseEditor();
                }
            };
        }

        internal object GetEditorValue(Control editor)
        {
            TextEdit textEdit = editor as TextEdit;
            if (textEdit != null)
            {
                return textEdit.EditValue;
            }
            CheckEdit checkEdit = editor as CheckEdit;
            if (checkEdit != null)
            {
                return checkEdit.EditValue;
            }
            ComboBoxEdit comboEdit = editor as ComboBoxEdit;
            return comboEdit != null ? comboEdit.EditValue : editor.Text;
        }

        #endregion
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>A popup editor whose drop-down shows the rows of its Properties' view in a grid; a row picked gives its text.</summary>
    public class GridLookUpEdit : PopupBaseEdit
    {
        private GridControl m_PopupGrid;

        public new RepositoryItemGridLookUpEdit Properties
        {
            get { return (RepositoryItemGridLookUpEdit)base.Properties; }
        }

        public override string EditorTypeName
        {
            get { return "GridLookUpEdit"; }
        }

        protected override RepositoryItemTextEdit CreateRepositoryItem()
        {
            return new RepositoryItemGridLookUpEdit();
        }

        protected override Control GetPopupContent()
        {
            if (m_PopupGrid == null)
            {
                m_PopupGrid = new GridControl();
                m_PopupGrid.RowClicked += PopupGrid_RowClicked;
            }
            m_PopupGrid.MainView = Properties.View;
            m_PopupGrid.Size = new Size(Math.Max(Width, 320), 200);
            GridView view = Properties.View;
            GridColumn column = DisplayColumn;
            int index = Enumerable.Range(0, view.RowCount).FirstOrDefault(i => column != null && view.GetRowCellDisplayText(view.GetVisibleRowHandle(i), column) == Text);
            view.SelectCell(view.GetVisibleRowHandle(index), column);
            return m_PopupGrid;
        }

        private GridColumn DisplayColumn
        {
            get { return Properties.View.Columns[Properties.DisplayMember] ?? Properties.View.VisibleColumns.FirstOrDefault(); }
        }

        private void PopupGrid_RowClicked(int rowHandle)
        {
            GridView view = Properties.View;
            GridColumn column = DisplayColumn;
            if (rowHandle >= 0 && column != null)
            {
                // The picked row's display text becomes EditValue in this stub, and ValueMember is
                // never read. A DevExpress GridLookUpEdit instead sets EditValue to the row's
                // ValueMember field and shows the DisplayMember text for it.
                EditValue = view.GetRowCellDisplayText(rowHandle, column);
            }
            ClosePopup();
        }

        /// <summary>Down and Up move the drop-down's focused row; the CloseUpKey picks it as a click on it does.</summary>
        protected override bool ProcessPopupKey(Keys keyData)
        {
            GridView view = Properties.View;
            if (keyData == Keys.Down || keyData == Keys.Up)
            {
                int index = view.GetVisibleIndex(view.FocusedRowHandle) + (keyData == Keys.Down ? 1 : -1);
                view.FocusedRowHandle = view.GetVisibleRowHandle(Math.Max(0, Math.Min(view.RowCount - 1, index)));
                return true;
            }
            if (Properties.CloseUpKey != null && keyData == Properties.CloseUpKey.Key)
            {
                PopupGrid_RowClicked(view.FocusedRowHandle);
                return true;
            }
            return base.ProcessPopupKey(keyData);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing && m_PopupGrid != null)
            {
                m_PopupGrid.Dispose();
                m_PopupGrid = null;
            }
        }
    }
}
