// Stand-in for DevExpress WinForms v20.1 (DevExpress.Data): the data controller of a grid view. It reads the
// rows of a DataTable, DataSet (its DataMember or first table) or list, sorts them, groups them into group rows
// with their own negative handles, and computes summaries (Sum, Average, Count, Min, Max; Custom through the
// view's CustomSummaryCalculate). Data row handles follow the grouped and sorted order, as in DevExpress.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.Data
{
    public enum SummaryItemType
    {
        Sum,
        Min,
        Max,
        Count,
        Average,
        Custom,
        None
    }

    public enum UnboundColumnType
    {
        Bound,
        Integer,
        Decimal,
        DateTime,
        String,
        Boolean,
        Object
    }

    public enum CustomSummaryProcess
    {
        Start,
        Calculate,
        Finalize
    }

    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }

    public class CustomSummaryEventArgs : EventArgs
    {
        public CustomSummaryEventArgs(object item, CustomSummaryProcess summaryProcess, int groupRowHandle, int groupLevel)
        {
            Item = item;
            SummaryProcess = summaryProcess;
            GroupRowHandle = groupRowHandle;
            GroupLevel = groupLevel;
        }

        public object Item { get; private set; }

        public CustomSummaryProcess SummaryProcess { get; internal set; }

        public object TotalValue { get; set; }

        public object FieldValue { get; internal set; }

        public int RowHandle { get; internal set; }

        public int GroupRowHandle { get; private set; }

        public int GroupLevel { get; private set; }
    }

    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);

    /// <summary>
    /// Reads, sorts and groups the rows of a view. Data row handles 0..DataRowCount-1 run in display order;
    /// group rows have the handles -1, -2, ... in display order.
    /// </summary>
    public class DataController
    {
        public const int InvalidRow = int.MinValue;

        private readonly ColumnView m_View;
        private IList m_List;
        private IBindingList m_BindingList;
        private bool m_IsValid;
        private List<int> m_ListIndexes = new List<int>();
        private Dictionary<int, int> m_HandleByListIndex = new Dictionary<int, int>();
        private List<GroupRow> m_Groups = new List<GroupRow>();
        private List<int> m_VisibleRows = new List<int>();
        private readonly HashSet<string> m_ExpandedGroups = new HashSet<string>();
        private readonly Dictionary<string, object> m_UnboundValues = new Dictionary<string, object>();

        /// <summary>A group row: the rows of one value of a grouped column.</summary>
        internal class GroupRow
        {
            public int Handle;
            public int Level;
            public GridColumn Column;
            public object Value;
            public string Path;
            public GroupRow Parent;
            public List<int> ChildHandles = new List<int>();
            public int FirstDataHandle;
            public int DataRowCount;
        }

        public DataController(ColumnView view)
        {
            m_View = view;
        }

        #region List source

        internal IList List
        {
            get { return m_List; }
        }

        /// <summary>Binds the rows of a DataTable, a DataSet (its data member or first table) or a list.</summary>
        internal void SetListSource(object dataSource, string dataMember)
        {
            if (m_BindingList != null)
            {
                m_BindingList.ListChanged -= BindingList_ListChanged;
            }
            m_List = ResolveList(dataSource, dataMember);
            m_BindingList = m_List as IBindingList;
            if (m_BindingList != null)
            {
                m_BindingList.ListChanged += BindingList_ListChanged;
            }
            m_UnboundValues.Clear();
            Invalidate();
        }

        internal static IList ResolveList(object dataSource, string dataMember)
        {
            DataSet dataSet = dataSource as DataSet;
            if (dataSet != null)
            {
                if (!string.IsNullOrEmpty(dataMember) && dataSet.Tables.Contains(dataMember))
                {
                    return dataSet.Tables[dataMember].DefaultView;
                }
                return dataSet.Tables.Count > 0 ? dataSet.Tables[0].DefaultView : null;
            }
            DataTable table = dataSource as DataTable;
            if (table != null)
            {
                return table.DefaultView;
            }
            IListSource listSource = dataSource as IListSource;
            if (listSource != null)
            {
                return listSource.GetList();
            }
            return dataSource as IList;
        }

        private void BindingList_ListChanged(object sender, ListChangedEventArgs e)
        {
            Invalidate();
            m_View.OnDataChanged();
        }

        /// <summary>The property names of the rows, as columns are populated from.</summary>
        internal PropertyDescriptorCollection GetItemProperties()
        {
            ITypedList typedList = m_List as ITypedList;
            if (typedList != null)
            {
                return typedList.GetItemProperties(null);
            }
            if (m_List != null && m_List.Count > 0 && m_List[0] != null)
            {
                return TypeDescriptor.GetProperties(m_List[0]);
            }
            return new PropertyDescriptorCollection(null);
        }

        internal int ListSourceRowCount
        {
            get { return m_List == null ? 0 : m_List.Count; }
        }

        internal object GetListSourceRow(int listSourceIndex)
        {
            if (m_List == null || listSourceIndex < 0 || listSourceIndex >= m_List.Count)
            {
                return null;
            }
            return m_List[listSourceIndex];
        }

        /// <summary>The value of a field of a list row; unbound columns read their expression or stored value.</summary>
        internal object GetListSourceRowValue(int listSourceIndex, GridColumn column, string fieldName)
        {
            object row = GetListSourceRow(listSourceIndex);
            if (row == null)
            {
                return null;
            }
            if (column != null && column.UnboundType != UnboundColumnType.Bound)
            {
                // Only an expression that is a single bracketed field name, such as "[Price]", is
                // read here, by copying that field and converting it to the column's unbound type.
                // DevExpress evaluates the full criteria language in UnboundExpression, for
                // example "[Price] * [Quantity]". In this stub, any other expression falls through
                // to the stored values below.
                string expression = column.UnboundExpression;
                if (!string.IsNullOrEmpty(expression) && expression.StartsWith("[") && expression.EndsWith("]"))
                {
                    return ConvertUnbound(GetFieldValue(row, expression.Substring(1, expression.Length - 2)), column.UnboundType);
                }
                // Values of unbound columns without a readable expression live in this stub's own
                // dictionary. Its keys are the list index and the field name joined by "|".
                // SetListSource clears it. DevExpress gets and saves such values through the
                // view's CustomUnboundColumnData event instead.
                object stored;
                m_UnboundValues.TryGetValue(listSourceIndex + "|" + column.FieldName, out stored);
                return stored;
            }
            return GetFieldValue(row, fieldName);
        }

        private static object GetFieldValue(object row, string fieldName)
        {
            DataRowView rowView = row as DataRowView;
            if (rowView != null)
            {
                return rowView.Row.Table.Columns.Contains(fieldName) ? rowView[fieldName] : null;
            }
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(fieldName, true);
            return property != null ? property.GetValue(row) : null;
        }

        private static object ConvertUnbound(object value, UnboundColumnType type)
        {
            if (value == null || value == DBNull.Value)
            {
                return value;
            }
            try
            {
                switch (type)
                {
                    case UnboundColumnType.Decimal:
                        return Convert.ToDecimal(value);
                    case UnboundColumnType.Integer:
                        return Convert.ToInt32(value);
                    case UnboundColumnType.DateTime:
                        return Convert.ToDateTime(value);
                    case UnboundColumnType.String:
                        return Convert.ToString(value);
                    case UnboundColumnType.Boolean:
                        return Convert.ToBoolean(value);
                }
            }
            catch (Exception)
            {
                return null;
            }
            return value;
        }

        internal void SetListSourceRowValue(int listSourceIndex, GridColumn column, object value)
        {
            object row = GetListSourceRow(listSourceIndex);
            if (row == null || column == null)
            {
                return;
            }
            if (column.UnboundType != UnboundColumnType.Bound)
            {
                m_UnboundValues[listSourceIndex + "|" + column.FieldName] = value;
                Invalidate();
                return;
            }
            DataRowView rowView = row as DataRowView;
            if (rowView != null)
            {
                object converted;
                if (TryConvert(value, rowView.Row.Table.Columns[column.FieldName].DataType, out converted))
                {
                    rowView.Row[column.FieldName] = converted;
                }
                return;
            }
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(column.FieldName, true);
            if (property != null && !property.IsReadOnly)
            {
                property.SetValue(row, value);
                Invalidate();
            }
        }

        /// <summary>Reads an edited text as the type of a field: numbers with their group separators, dates in the culture.</summary>
        private static bool TryConvert(object value, Type type, out object converted)
        {
            converted = value ?? DBNull.Value;
            string text = value as string;
            if (text == null || type == typeof(string) || type == typeof(object))
            {
                return true;
            }
            if (text.Trim().Length == 0)
            {
                converted = DBNull.Value;
                return true;
            }
            try
            {
                TypeCode code = Type.GetTypeCode(type);
                if (code >= TypeCode.SByte && code <= TypeCode.Decimal)
                {
                    converted = Convert.ChangeType(decimal.Parse(text, NumberStyles.Any, CultureInfo.CurrentCulture), type, CultureInfo.InvariantCulture);
                }
                else
                {
                    converted = TypeDescriptor.GetConverter(type).ConvertFromString(null, CultureInfo.CurrentCulture, text);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal void DeleteListSourceRow(int listSourceIndex)
        {
            DataRowView rowView = GetListSourceRow(listSourceIndex) as DataRowView;
            if (rowView != null)
            {
                rowView.Delete();
            }
            else if (m_List != null && !m_List.IsFixedSize && !m_List.IsReadOnly)
            {
                m_List.RemoveAt(listSourceIndex);
            }
            Invalidate();
        }

        #endregion

        #region Rows

        /// <summary>Marks the rows to be read, sorted and grouped again.</summary>
        public void Invalidate()
        {
            m_IsValid = false;
        }

        private void EnsureValid()
        {
            if (m_IsValid)
            {
                return;
            }
            m_IsValid = true;
            int count = ListSourceRowCount;
            // Every list row gets a data row handle here, because this stub applies no filter. In
            // DevExpress, rows hidden by the view's active filter get no handle and are left out
            // of DataRowCount, the visible rows, GetAllFilteredAndSortedRows and summaries.
            List<int> indexes = Enumerable.Range(0, count).ToList();
            List<GridColumn> groupColumns = m_View.GroupedColumns.ToList();
            List<GridColumn> sortColumns = new List<GridColumn>(groupColumns);
            sortColumns.AddRange(m_View.Columns.Cast<GridColumn>()
                .Where(c => c.GroupIndex < 0 && c.SortOrder != ColumnSortOrder.None)
                .OrderBy(c => c.SortIndex < 0 ? int.MaxValue : c.SortIndex));
            if (sortColumns.Count > 0)
            {
                Dictionary<int, object[]> keys = indexes.ToDictionary(i => i, i => sortColumns.Select(c => GetListSourceRowValue(i, c, c.FieldName)).ToArray());
                indexes = indexes.OrderBy(i => i, Comparer<int>.Create((a, b) =>
                {
                    for (int k = 0; k < sortColumns.Count; k++)
                    {
                        int result = CompareValues(keys[a][k], keys[b][k]);
                        if (result != 0)
                        {
                            return sortColumns[k].SortOrder == ColumnSortOrder.Descending ? -result : result;
                        }
                    }
                    return 0;
                })).ToList();
            }
            m_ListIndexes = indexes;
            m_HandleByListIndex = new Dictionary<int, int>();
            for (int handle = 0; handle < indexes.Count; handle++)
            {
                m_HandleByListIndex[indexes[handle]] = handle;
            }
            m_Groups = new List<GroupRow>();
            List<int> topLevel = BuildGroups(groupColumns, 0, 0, indexes.Count, null);
            m_VisibleRows = new List<int>();
            AddVisibleRows(topLevel);
        }

        private List<int> BuildGroups(List<GridColumn> groupColumns, int level, int start, int end, GroupRow parent)
        {
            List<int> handles = new List<int>();
            if (level >= groupColumns.Count)
            {
                for (int handle = start; handle < end; handle++)
                {
                    handles.Add(handle);
                }
                return handles;
            }
            GridColumn column = groupColumns[level];
            int runStart = start;
            while (runStart < end)
            {
                object value = GetListSourceRowValue(m_ListIndexes[runStart], column, column.FieldName);
                int runEnd = runStart + 1;
                while (runEnd < end && CompareValues(GetListSourceRowValue(m_ListIndexes[runEnd], column, column.FieldName), value) == 0)
                {
                    runEnd++;
                }
                GroupRow group = new GroupRow();
                group.Handle = -(m_Groups.Count + 1);
                group.Level = level;
                group.Column = column;
                group.Value = value;
                group.Parent = parent;
                group.Path = (parent != null ? parent.Path + "|" : string.Empty) + Convert.ToString(value);
                group.FirstDataHandle = runStart;
                group.DataRowCount = runEnd - runStart;
                m_Groups.Add(group);
                group.ChildHandles = BuildGroups(groupColumns, level + 1, runStart, runEnd, group);
                handles.Add(group.Handle);
                runStart = runEnd;
            }
            return handles;
        }

        private void AddVisibleRows(List<int> handles)
        {
            foreach (int handle in handles)
            {
                m_VisibleRows.Add(handle);
                if (handle < 0)
                {
                    GroupRow group = GetGroup(handle);
                    if (m_ExpandedGroups.Contains(group.Path))
                    {
                        AddVisibleRows(group.ChildHandles);
                    }
                }
            }
        }

        internal static int CompareValues(object a, object b)
        {
            bool aEmpty = a == null || a == DBNull.Value;
            bool bEmpty = b == null || b == DBNull.Value;
            if (aEmpty || bEmpty)
            {
                return aEmpty == bEmpty ? 0 : (aEmpty ? -1 : 1);
            }
            if (a.GetType() != b.GetType() && a is IConvertible && b is IConvertible && !(a is string) && !(b is string))
            {
                try
                {
                    return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
                }
                catch (Exception)
                {
                    return string.CompareOrdinal(Convert.ToString(a), Convert.ToString(b));
                }
            }
            IComparable comparable = a as IComparable;
            return comparable != null ? comparable.CompareTo(b) : string.CompareOrdinal(a.ToString(), b.ToString());
        }

        internal GroupRow GetGroup(int groupRowHandle)
        {
            EnsureValid();
            int index = -groupRowHandle - 1;
            return index >= 0 && index < m_Groups.Count ? m_Groups[index] : null;
        }

        /// <summary>The rows of the list in the order of the data row handles.</summary>
        public IList GetAllFilteredAndSortedRows()
        {
            EnsureValid();
            return m_ListIndexes.Select(i => m_List[i]).ToList();
        }

        internal int DataRowCount
        {
            get
            {
                EnsureValid();
                return m_ListIndexes.Count;
            }
        }

        internal int VisibleRowCount
        {
            get
            {
                EnsureValid();
                return m_VisibleRows.Count;
            }
        }

        internal int GroupCount
        {
            get
            {
                EnsureValid();
                return m_Groups.Count;
            }
        }

        internal int GetVisibleRowHandle(int visibleIndex)
        {
            EnsureValid();
            return visibleIndex >= 0 && visibleIndex < m_VisibleRows.Count ? m_VisibleRows[visibleIndex] : InvalidRow;
        }

        internal int GetVisibleIndex(int rowHandle)
        {
            EnsureValid();
            return m_VisibleRows.IndexOf(rowHandle);
        }

        internal int GetListSourceRowIndex(int rowHandle)
        {
            EnsureValid();
            return rowHandle >= 0 && rowHandle < m_ListIndexes.Count ? m_ListIndexes[rowHandle] : -1;
        }

        /// <summary>The handle of a list row; a row not yet in the list keeps its index as handle.</summary>
        internal int GetRowHandle(int listSourceIndex)
        {
            EnsureValid();
            int handle;
            return m_HandleByListIndex.TryGetValue(listSourceIndex, out handle) ? handle : listSourceIndex;
        }

        internal bool IsValidRowHandle(int rowHandle)
        {
            EnsureValid();
            return rowHandle >= 0 ? rowHandle < m_ListIndexes.Count : rowHandle != InvalidRow && -rowHandle <= m_Groups.Count;
        }

        internal int GetChildRowCount(int groupRowHandle)
        {
            GroupRow group = GetGroup(groupRowHandle);
            return group == null ? 0 : group.ChildHandles.Count;
        }

        internal int GetChildRowHandle(int groupRowHandle, int childIndex)
        {
            GroupRow group = GetGroup(groupRowHandle);
            return group == null || childIndex < 0 || childIndex >= group.ChildHandles.Count ? InvalidRow : group.ChildHandles[childIndex];
        }

        internal int GetRowLevel(int rowHandle)
        {
            GroupRow group = rowHandle < 0 ? GetGroup(rowHandle) : null;
            return group != null ? group.Level : m_View.GroupedColumns.Count();
        }

        /// <summary>The data row handles a group holds, in order.</summary>
        internal IEnumerable<int> GetGroupDataRowHandles(int groupRowHandle)
        {
            GroupRow group = GetGroup(groupRowHandle);
            return group == null ? Enumerable.Empty<int>() : Enumerable.Range(group.FirstDataHandle, group.DataRowCount);
        }

        internal bool IsGroupExpanded(int groupRowHandle)
        {
            GroupRow group = GetGroup(groupRowHandle);
            return group != null && m_ExpandedGroups.Contains(group.Path);
        }

        internal void SetGroupExpanded(int groupRowHandle, bool expanded)
        {
            GroupRow group = GetGroup(groupRowHandle);
            if (group == null)
            {
                return;
            }
            if (expanded)
            {
                m_ExpandedGroups.Add(group.Path);
            }
            else
            {
                m_ExpandedGroups.Remove(group.Path);
            }
            Invalidate();
        }

        internal void ExpandAll()
        {
            EnsureValid();
            foreach (GroupRow group in m_Groups)
            {
                m_ExpandedGroups.Add(group.Path);
            }
            Invalidate();
        }

        #endregion

        #region Summaries

        /// <summary>Computes a summary over data rows; a custom one asks the view.</summary>
        internal object CalcSummary(DevExpress.XtraGrid.GridSummaryItem item, IEnumerable<int> dataRowHandles, int groupRowHandle)
        {
            GridColumn column = m_View.Columns[item.FieldName];
            List<int> handles = dataRowHandles.ToList();
            if (item.SummaryType == SummaryItemType.Custom)
            {
                GroupRow group = groupRowHandle < 0 ? GetGroup(groupRowHandle) : null;
                CustomSummaryEventArgs e = new CustomSummaryEventArgs(item, CustomSummaryProcess.Start, groupRowHandle, group != null ? group.Level : -1);
                m_View.RaiseCustomSummaryCalculate(e);
                e.SummaryProcess = CustomSummaryProcess.Calculate;
                foreach (int handle in handles)
                {
                    e.RowHandle = handle;
                    e.FieldValue = GetListSourceRowValue(m_ListIndexes[handle], column, item.FieldName);
                    m_View.RaiseCustomSummaryCalculate(e);
                }
                e.SummaryProcess = CustomSummaryProcess.Finalize;
                m_View.RaiseCustomSummaryCalculate(e);
                return e.TotalValue;
            }
            if (item.SummaryType == SummaryItemType.None)
            {
                return null;
            }
            if (item.SummaryType == SummaryItemType.Count)
            {
                return handles.Count;
            }
            List<object> values = handles.Select(h => GetListSourceRowValue(m_ListIndexes[h], column, item.FieldName))
                .Where(v => v != null && v != DBNull.Value).ToList();
            switch (item.SummaryType)
            {
                case SummaryItemType.Min:
                    return values.Count == 0 ? null : values.Aggregate((a, b) => CompareValues(a, b) <= 0 ? a : b);
                case SummaryItemType.Max:
                    return values.Count == 0 ? null : values.Aggregate((a, b) => CompareValues(a, b) >= 0 ? a : b);
            }
            decimal sum = 0;
            foreach (object value in values)
            {
                try
                {
                    sum += Convert.ToDecimal(value);
                }
                catch (Exception)
                {
                }
            }
            if (item.SummaryType == SummaryItemType.Average)
            {
                return values.Count == 0 ? 0m : sum / values.Count;
            }
            return sum;
        }

        #endregion
    }
}
