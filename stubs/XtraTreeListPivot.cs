// Stand-in for DevExpress WinForms v20.1 (DevExpress.XtraTreeList.TreeList and DevExpress.XtraPivotGrid.
// PivotGridControl): the tree list is a Windows Forms tree view that exports its nodes, indented by level, to
// text, XLSX and PDF; the pivot grid is a plain bordered control. Written from the calls of JalroNix.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsBehavior
    {
        public TreeListOptionsBehavior()
        {
            Editable = true;
        }

        public bool Editable { get; set; }
    }

    public class TreeListOptionsPrint
    {
        public TreeListOptionsPrint()
        {
            AutoWidth = true;
        }

        public bool UsePrintStyles { get; set; }

        public bool AutoWidth { get; set; }
    }

    /// <summary>A tree of nodes; its exports write one row per node, in order, indented by level.</summary>
    public class TreeList : TreeView, ISupportInitialize
    {
        public TreeList()
        {
            OptionsBehavior = new TreeListOptionsBehavior();
            OptionsPrint = new TreeListOptionsPrint();
            TreeLevelWidth = 18;
        }

        public TreeListOptionsBehavior OptionsBehavior { get; private set; }

        public TreeListOptionsPrint OptionsPrint { get; private set; }

        public int TreeLevelWidth { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            LabelEdit = OptionsBehavior.Editable;
            Indent = TreeLevelWidth;
        }

        private List<TreeNode> AllNodes()
        {
            List<TreeNode> nodes = new List<TreeNode>();
            AddNodes(Nodes, nodes);
            return nodes;
        }

        private static void AddNodes(TreeNodeCollection source, List<TreeNode> nodes)
        {
            foreach (TreeNode node in source)
            {
                nodes.Add(node);
                AddNodes(node.Nodes, nodes);
            }
        }

        private List<object[]> ExportRows()
        {
            List<object[]> rows = new List<object[]>();
            foreach (TreeNode node in AllNodes())
            {
                // Each row holds only the node's text, indented two spaces per level, unlike the
                // DevExpress TreeList, which exports its columns' cell values.
                rows.Add(new object[] { new string(' ', node.Level * 2) + node.Text });
            }
            return rows;
        }

        public void ExportToText(string filePath, TextExportOptions options)
        {
            StandInExport.WriteText(filePath, ExportRows(), options.Separator);
        }

        public void ExportToXlsx(string filePath)
        {
            StandInExport.WriteXlsx(filePath, ExportRows());
        }

        public void ExportToPdf(string filePath)
        {
            StandInBrickGraphics graph = new StandInBrickGraphics();
            int y = 0;
            int rowHeight = Font.Height + 6;
            foreach (TreeNode node in AllNodes())
            {
                graph.DrawText(node.Text, new Rectangle(node.Level * TreeLevelWidth, y, 400, rowHeight));
                y += rowHeight;
            }
            StandInExport.WritePdf(filePath, graph);
        }
    }
}

namespace DevExpress.XtraPivotGrid
{
    /// <summary>The pivot table's frame, shown as a plain bordered control.</summary>
    public class PivotGridControl : Control, ISupportInitialize
    {
        public PivotGridControl()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.Window;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Only a border is drawn, unlike the DevExpress pivot grid, which draws its field headers
        /// and data cells.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }
}
