using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using LANRERIASoftUtility;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views.Widget;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using DevExpress.XtraCharts;
using DevExpress.XtraPivotGrid;



namespace JalroNix
{
    /// <summary>
    /// Extends the standard DocumentManager by adding LANRERIA specific properties
    /// </summary>
    [ToolboxBitmap(typeof(DevExpress.XtraBars.Docking2010.DocumentManager))]
    public class LANRERIADocumentManager : DevExpress.XtraBars.Docking2010.DocumentManager, IFCAUserControl
    {
        private WidgetView m_WidgetView;
        private LANRERIALabel m_ControlLabel;
        private bool m_LANRERIAVisibility = true;

        /// <summary>
        /// Default constructor that doesn't takes any arguments
        /// </summary>
        public LANRERIADocumentManager()
        {
            ConfigureComponent();
        }

        /// <summary>
        /// Constructor that takes an IContainer as an argument
        /// </summary>
        /// <param name="iContainer">The IContainer that is to contain the control</param>
        /// <remarks>Required for the control to show up in the Windows Forms designer</remarks>
        public LANRERIADocumentManager(System.ComponentModel.IContainer iContainer)
            : base(iContainer)
        {
            ConfigureComponent();
        }

        /// <summary>
        /// Configures the component
        /// </summary>
        private void ConfigureComponent()
        {
            // Both constructors call this, so designer-created and code-created instances start in
            // the same state. Visibility is set while the label is still null, so no label is
            // touched here.
            this.LANRERIAVisibility = true;
            this.ControlLabel = null;
            this.SupressSendTabKey = false;
            this.ControlUniqueName = "";
            // These values match the DefaultValue attributes, so the designer treats fresh
            // instances as unchanged and writes none of these properties into generated code.
            this.DataType = LANRERIADataType.STR;
        }


        /// <summary>
        /// Returns/Sets LANRERIAVisibility 
        /// </summary>
        [Browsable(false)]
        [DefaultValue(true)]
        public bool LANRERIAVisibility
        {
            get {
                return m_LANRERIAVisibility;
            }
            set {
                if (m_LANRERIAVisibility != value)
                {
                    m_LANRERIAVisibility = value;
                }
                // The label is updated even when the value did not change, so assigning the same
                // value again re-syncs an attached label.
                if (m_ControlLabel != null)
                {
                    m_ControlLabel.LANRERIAVisibility = value;
                }
            }
        }

        /// <summary>
        /// Returns/Sets the control label
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public LANRERIALabel ControlLabel
        {
            get { return m_ControlLabel; }
            set
            {
                m_ControlLabel = value;
                // Assigning the property to itself re-runs its setter, which copies the current
                // visibility onto the newly attached label. Without it a new label keeps its own
                // visibility until the next change.
                this.LANRERIAVisibility = this.LANRERIAVisibility;
            }
        }


        /// <summary>
        /// Returns/Set SupressSendTabKey True/False
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool SupressSendTabKey { get; set; }
        /// <summary>
        /// Contain the unique name of each controls, please avoid to display this propoty from Properties window of control
        /// </summary>
        [Browsable(false)]
        [DefaultValue("")]
        public string ControlUniqueName { get; set; }

        /// <summary>
        /// Control contain this object to retrieve data when we save data
        /// </summary>
        [Browsable(true)]
        [DefaultValue(LANRERIADataType.STR)]
        public LANRERIADataType DataType { get; set; }
    }
    /// <summary>
    /// StackGroup with both constructors passed straight to the base and a settable Name property
    /// added.
    /// </summary>
    public class LANRERIAStackGroup : StackGroup
    {
        public LANRERIAStackGroup() : base()
        {
        }
        public LANRERIAStackGroup(System.ComponentModel.IContainer iContainer)
            : base(iContainer)
        {
        }
        public string Name { get; set; }
    }

}
