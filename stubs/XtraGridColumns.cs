// Stand-in for DevExpress WinForms v20.1 (DevExpress.XtraGrid, .Columns, .Views.BandedGrid columns and bands):
// grid columns, bands, summary items, sort info, conditional formats and layout options, written from the
// calls of JalroNix.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace DevExpress.XtraGrid
{
    /// <summary>A summary of a column, over all rows or over the rows of each group.</summary>
    public class GridSummaryItem
    {
        public GridSummaryItem()
        {
            FieldName = string.Empty;
            DisplayFormat = string.Empty;
            SummaryType = SummaryItemType.None;
        }

        public SummaryItemType SummaryType { get; set; }

        public string FieldName { get; set; }

        public string DisplayFormat { get; set; }

        public IFormatProvider Format { get; set; }

        public object Tag { get; set; }

        /// <summary>The text of a summary value with the display format.</summary>
        public string GetDisplayText(object value, bool isFooter)
        {
            if (value == null)
            {
                return string.Empty;
            }
            return FormatInfo.FormatValue(value, DisplayFormat, Format);
        }
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem()
        {
            ShowInGroupColumnFooterName = string.Empty;
        }

        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter)
            : this()
        {
            SummaryType = summaryType;
            FieldName = fieldName;
            ShowInGroupColumnFooter = showInGroupColumnFooter;
        }

        /// <summary>The column under which the summary shows in the group footer; null shows it in the group row.</summary>
        public GridColumn ShowInGroupColumnFooter { get; set; }

        public string ShowInGroupColumnFooterName { get; set; }
    }

    public class GridGroupSummaryItemCollection : Collection<GridGroupSummaryItem>
    {
        public GridGroupSummaryItem Add(SummaryItemType summaryType, string fieldName)
        {
            GridGroupSummaryItem item = new GridGroupSummaryItem(summaryType, fieldName, null);
            Add(item);
            return item;
        }
    }

    /// <summary>
    /// Only six comparisons exist in this stub, and IsFit treats any other value as LessOrEqual.
    /// The DevExpress enumeration also has None, Between, NotBetween and Expression.
    /// </summary>
    public enum FormatConditionEnum
    {
        Equal,
        NotEqual,
        Greater,
        GreaterOrEqual,
        Less,
        LessOrEqual
    }

    /// <summary>A condition on the cells of a column; the cells meeting it take its appearance.</summary>
    public class StyleFormatCondition
    {
        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object val1)
        {
            Condition = condition;
            Column = column;
            Tag = tag;
            Value1 = val1;
            Appearance = new AppearanceObject();
        }

        public FormatConditionEnum Condition { get; set; }

        public GridColumn Column { get; set; }

        public object Tag { get; set; }

        public object Value1 { get; set; }

        public bool ApplyToRow { get; set; }

        public AppearanceObject Appearance { get; private set; }

        /// <summary>Whether a cell value meets the condition; the condition value is read as the cell's type.</summary>
        public bool IsFit(object value)
        {
            object conditionValue = Value1;
            if (value != null && value != DBNull.Value && conditionValue != null && conditionValue.GetType() != value.GetType())
            {
                try
                {
                    conditionValue = Convert.ChangeType(conditionValue, value.GetType());
                }
                catch (Exception)
                {
                    conditionValue = Convert.ToString(conditionValue);
                    value = Convert.ToString(value);
                }
            }
            int result = DataController.CompareValues(value, conditionValue);
            switch (Condition)
            {
                case FormatConditionEnum.Equal:
                    return result == 0;
                case FormatConditionEnum.NotEqual:
                    return result != 0;
                case FormatConditionEnum.Greater:
                    return result > 0;
                case FormatConditionEnum.GreaterOrEqual:
                    return result >= 0;
                case FormatConditionEnum.Less:
                    return result < 0;
                default:
                    return result <= 0;
            }
        }
    }

    public class StyleFormatConditionCollection : Collection<StyleFormatCondition>
    {
        private readonly ColumnView m_View;

        public StyleFormatConditionCollection(ColumnView view)
        {
            m_View = view;
        }

        protected override void InsertItem(int index, StyleFormatCondition item)
        {
            base.InsertItem(index, item);
            m_View.Invalidate();
        }
    }

    /// <summary>How columns are restored from a layout.</summary>
    public class OptionsColumnLayout
    {
        public OptionsColumnLayout()
        {
            AddNewColumns = true;
        }

        public bool AddNewColumns { get; set; }
    }

    public class OptionsLayoutGrid : OptionsLayoutBase
    {
        /// <summary>
        /// All four Store flags start false in this stub. In DevExpress, StoreDataSettings and
        /// StoreVisualOptions default to true.
        /// </summary>
        public OptionsLayoutGrid()
        {
            Columns = new OptionsColumnLayout();
        }

        public bool StoreAllOptions { get; set; }

        public bool StoreAppearance { get; set; }

        public bool StoreDataSettings { get; set; }

        public bool StoreVisualOptions { get; set; }

        public OptionsColumnLayout Columns { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle
    {
        None,
        Left,
        Right
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        private readonly GridColumn m_Column;

        public GridColumnSummaryItem(GridColumn column)
        {
            m_Column = column;
        }

        /// <summary>The summary is that of its column's field.</summary>
        public new string FieldName
        {
            get { return m_Column.FieldName; }
        }

        /// <summary>The summary over all the rows of the view.</summary>
        public object SummaryValue
        {
            get
            {
                ColumnView view = m_Column.View;
                if (view == null || SummaryType == SummaryItemType.None)
                {
                    return null;
                }
                base.FieldName = m_Column.FieldName;
                return view.DataController.CalcSummary(this, Enumerable.Range(0, view.DataRowCount), 0);
            }
        }

        public string SummaryText
        {
            get { return GetDisplayText(SummaryValue, true); }
        }
    }

    public class OptionsColumn
    {
        public OptionsColumn()
        {
            AllowSort = DefaultBoolean.Default;
            AllowMerge = DefaultBoolean.Default;
        }

        public DefaultBoolean AllowSort { get; set; }

        public DefaultBoolean AllowMerge { get; set; }

        public bool ReadOnly { get; set; }

        public bool FixedWidth { get; set; }
    }

    /// <summary>A column of a view: a field of the rows, or an unbound value.</summary>
    [DesignerCategory("Code")]
    public class GridColumn : Component
    {
        private bool m_Visible;
        private double m_VisibleOrder = double.MaxValue;
        private int m_GroupIndex = -1;
        private ColumnSortOrder m_SortOrder = ColumnSortOrder.None;
        private string m_UnboundExpression = string.Empty;
        private UnboundColumnType m_UnboundType = UnboundColumnType.Bound;

        public GridColumn()
        {
            FieldName = string.Empty;
            Caption = string.Empty;
            Name = string.Empty;
            Width = 75;
            SortIndex = -1;
            DisplayFormat = new FormatInfo();
            AppearanceCell = new AppearanceObject();
            OptionsColumn = new OptionsColumn();
            SummaryItem = new GridColumnSummaryItem(this);
        }

        public string FieldName { get; set; }

        public string Caption { get; set; }

        public string Name { get; set; }

        public int Width { get; set; }

        public object Tag { get; set; }

        public RepositoryItem ColumnEdit { get; set; }

        public FormatInfo DisplayFormat { get; private set; }

        public AppearanceObject AppearanceCell { get; private set; }

        public OptionsColumn OptionsColumn { get; private set; }

        public GridColumnSummaryItem SummaryItem { get; private set; }

        public FixedStyle Fixed { get; set; }

        public ColumnView View { get; internal set; }

        public UnboundColumnType UnboundType
        {
            get { return m_UnboundType; }
            set
            {
                m_UnboundType = value;
                OnDataSettingsChanged();
            }
        }

        public string UnboundExpression
        {
            get { return m_UnboundExpression; }
            set
            {
                m_UnboundExpression = value ?? string.Empty;
                OnDataSettingsChanged();
            }
        }

        public bool Visible
        {
            get { return m_Visible; }
            set
            {
                if (m_Visible == value)
                {
                    return;
                }
                m_Visible = value;
                if (value && m_VisibleOrder == double.MaxValue)
                {
                    m_VisibleOrder = double.MaxValue / 2;
                }
                OnPositionChanged();
            }
        }

        /// <summary>The position among the visible columns, -1 when hidden; setting it moves the column there.</summary>
        public int VisibleIndex
        {
            get
            {
                if (!m_Visible)
                {
                    return -1;
                }
                return View != null ? View.VisibleColumns.IndexOf(this) : (int)Math.Min(m_VisibleOrder, int.MaxValue);
            }
            set
            {
                if (value < 0)
                {
                    Visible = false;
                    return;
                }
                m_VisibleOrder = value - 0.5;
                m_Visible = true;
                OnPositionChanged();
            }
        }

        internal double VisibleOrder
        {
            get { return m_VisibleOrder; }
            set { m_VisibleOrder = value; }
        }

        public int GroupIndex
        {
            get { return m_GroupIndex; }
            set
            {
                if (m_GroupIndex == value)
                {
                    return;
                }
                m_GroupIndex = value;
                if (View != null)
                {
                    View.OnGroupingChanged(this);
                }
            }
        }

        public ColumnSortOrder SortOrder
        {
            get { return m_SortOrder; }
            set
            {
                m_SortOrder = value;
                if (value != ColumnSortOrder.None && SortIndex < 0 && View != null)
                {
                    SortIndex = View.Columns.Cast<GridColumn>().Count(c => c != this && c.SortIndex >= 0);
                }
                if (value == ColumnSortOrder.None)
                {
                    SortIndex = -1;
                }
                OnDataSettingsChanged();
            }
        }

        /// <summary>
        /// In this stub SortIndex is a plain value: setting it neither sorts the view nor changes
        /// SortOrder. In DevExpress, setting SortIndex to -1 clears the column's sorting, and a
        /// non-negative value sorts by the column.
        /// </summary>
        public int SortIndex { get; set; }

        /// <summary>The caption, or the field name when the caption is empty.</summary>
        public string GetCaption()
        {
            return string.IsNullOrEmpty(Caption) ? FieldName : Caption;
        }

        public override string ToString()
        {
            return GetCaption();
        }

        protected void OnPositionChanged()
        {
            if (View != null)
            {
                View.OnColumnPositionChanged(this);
            }
        }

        private void OnDataSettingsChanged()
        {
            if (View != null)
            {
                View.DataController.Invalidate();
                View.Invalidate();
            }
        }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView m_View;

        public GridColumnCollection(ColumnView view)
        {
            m_View = view;
        }

        /// <summary>The column of a field name, or null.</summary>
        public GridColumn this[string fieldName]
        {
            get { return this.FirstOrDefault(c => c.FieldName == fieldName); }
        }

        public GridColumn ColumnByName(string columnName)
        {
            return this.FirstOrDefault(c => c.Name == columnName);
        }

        /// <summary>Adds a hidden column for a field.</summary>
        public GridColumn AddField(string fieldName)
        {
            GridColumn column = m_View.CreateColumnInstance();
            column.FieldName = fieldName;
            column.Name = "col" + fieldName;
            Add(column);
            return column;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns)
            {
                Add(column);
            }
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = m_View;
            m_View.OnColumnsChanged();
        }

        protected override void RemoveItem(int index)
        {
            GridColumn column = this[index];
            base.RemoveItem(index);
            column.View = null;
            m_View.OnColumnRemoved(column);
            m_View.OnColumnsChanged();
        }

        protected override void ClearItems()
        {
            List<GridColumn> columns = this.ToList();
            base.ClearItems();
            foreach (GridColumn column in columns)
            {
                column.View = null;
                m_View.OnColumnRemoved(column);
            }
            m_View.OnColumnsChanged();
        }
    }

    /// <summary>A sorted column and its order.</summary>
    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; private set; }

        public ColumnSortOrder SortOrder { get; private set; }
    }

    public class GridColumnSortInfoCollection : ReadOnlyCollection<GridColumnSortInfo>
    {
        public GridColumnSortInfoCollection(IList<GridColumnSortInfo> list)
            : base(list)
        {
        }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridColumn : GridColumn
    {
        private GridBand m_OwnerBand;

        public bool AutoFillDown { get; set; }

        /// <summary>The band the column shows in; a column without band isn't shown.</summary>
        public GridBand OwnerBand
        {
            get { return m_OwnerBand; }
            set
            {
                if (m_OwnerBand == value)
                {
                    return;
                }
                if (m_OwnerBand != null)
                {
                    m_OwnerBand.Columns.RemoveColumn(this);
                }
                m_OwnerBand = value;
                if (value != null)
                {
                    value.Columns.AddColumn(this);
                }
                OnPositionChanged();
            }
        }
    }

    public class GridBandColumnCollection : IEnumerable
    {
        private readonly List<BandedGridColumn> m_Columns = new List<BandedGridColumn>();
        private readonly GridBand m_Band;

        public GridBandColumnCollection(GridBand band)
        {
            m_Band = band;
        }

        public int Count
        {
            get { return m_Columns.Count; }
        }

        public int VisibleColumnCount
        {
            get { return m_Columns.Count(c => c.Visible); }
        }

        public BandedGridColumn this[int index]
        {
            get { return m_Columns[index]; }
        }

        public void Add(BandedGridColumn column)
        {
            column.OwnerBand = m_Band;
        }

        public void Remove(BandedGridColumn column)
        {
            if (column.OwnerBand == m_Band)
            {
                column.OwnerBand = null;
            }
        }

        internal void AddColumn(BandedGridColumn column)
        {
            m_Columns.Add(column);
        }

        internal void RemoveColumn(BandedGridColumn column)
        {
            m_Columns.Remove(column);
        }

        public IEnumerator GetEnumerator()
        {
            return m_Columns.GetEnumerator();
        }
    }

    /// <summary>A band: a header over a set of columns.</summary>
    public class GridBand
    {
        public GridBand()
        {
            Name = string.Empty;
            Caption = string.Empty;
            Visible = true;
            Columns = new GridBandColumnCollection(this);
        }

        public string Name { get; set; }

        public string Caption { get; set; }

        public bool Visible { get; set; }

        public GridBandColumnCollection Columns { get; private set; }

        public BandedGridView View { get; internal set; }

        public override string ToString()
        {
            return Caption;
        }
    }

    public class GridBandCollection : Collection<GridBand>
    {
        private readonly BandedGridView m_View;

        public GridBandCollection(BandedGridView view)
        {
            m_View = view;
        }

        /// <summary>The band of a name, or null.</summary>
        public GridBand this[string name]
        {
            get { return this.FirstOrDefault(b => b.Name == name); }
        }

        public GridBand AddBand(string caption)
        {
            GridBand band = new GridBand();
            band.Caption = caption;
            Add(band);
            return band;
        }

        protected override void InsertItem(int index, GridBand item)
        {
            base.InsertItem(index, item);
            item.View = m_View;
            m_View.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            GridBand band = this[index];
            base.RemoveItem(index);
            DetachBand(band);
        }

        protected override void ClearItems()
        {
            List<GridBand> bands = this.ToList();
            base.ClearItems();
            foreach (GridBand band in bands)
            {
                DetachBand(band);
            }
        }

        private void DetachBand(GridBand band)
        {
            foreach (BandedGridColumn column in band.Columns.Cast<BandedGridColumn>().ToList())
            {
                column.OwnerBand = null;
            }
            band.View = null;
            m_View.Invalidate();
        }
    }
}
