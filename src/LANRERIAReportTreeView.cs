using DevExpress.XtraPivotGrid;
using DevExpress.XtraTreeList;

namespace JalroNix
{
    /// <summary>
    /// Tree list that shows a report as a tree
    /// </summary>
    public class LANRERIAReportTreeView : TreeList
    {
    }

    /// <summary>
    /// Pivot grid that shows a report as a pivot table
    /// </summary>
    public class LANRERIAReportPivotChart : PivotGridControl
    {
    }
}
