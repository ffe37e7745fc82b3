using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;

namespace JalroNix
{
    /// <summary>
    /// Grid control whose views draw their lines in the empty area below the rows
    /// </summary>
    [ToolboxBitmap(typeof(GridControl))]
    public class LANRERIADataGridControl : GridControl
    {
        /// <summary>
        /// The main view as a grid view
        /// </summary>
        [Browsable(false)]
        public DevExpress.XtraGrid.Views.Grid.GridView GridView
        {
            get { return MainView as DevExpress.XtraGrid.Views.Grid.GridView; }
        }

        /// <summary>
        /// Creates a LANRERIA Data Grid View as the default view
        /// </summary>
        protected override BaseView CreateDefaultView()
        {
            return CreateView(LANRERIADataGridView.GRID_VIEW_NAME);
        }

        /// <summary>
        /// Registers the LANRERIA data views beside the standard ones
        /// </summary>
        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new LANRERIADataGridViewInfoRegistrator());
            collection.Add(new LANRERIADataBandedGridViewInfoRegistrator());
        }
    }
}
