using DevExpress.Utils;
using DevExpress.XtraTab;
using LANRERIASoftUtility;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalroNix
{
    /// <summary>
    /// The Tab control in LANRERIA modules
    /// </summary>
    [ToolboxBitmap(typeof(DevExpress.XtraTab.XtraTabControl))]
    public class LANRERIATabControl : DevExpress.XtraTab.XtraTabControl, IFCAUserControl
    {
        #region Initialisation

        /// <summary>
        /// Constructor
        /// </summary>
        public LANRERIATabControl()
        {
            ConfigureComponent();
        }

        /// <summary>
        /// Fix DevExpress bug
        /// </summary>
        protected override Padding DefaultPadding
        {
            get { return new Padding(LANRERIAUserControlDefaultConstants.CONTAINER_PADDING); }
        }

        /// <summary>
        /// Fix DevExpress bug
        /// </summary>
        protected override Padding DefaultMargin
        {
            get { return new Padding(0); }
        }

        /// <summary>
        /// Configure the component
        /// </summary>
        private void ConfigureComponent()
        {
            //Properties
            this.DoubleBuffered = true;
            // Subscribed once per instance here, and removed in Dispose.
            this.KeyDown += new KeyEventHandler(LANRERIATabControl_KeyDown);
            this.FirstVisiblePageIndex = 0;
            LANRERIAVisibility = true;
            ControlLabel = null;
            SupressSendTabKey = false;
            ControlUniqueName = "";
            DataType = LANRERIADataType.NoDataType;

            // Header focus is switched on only at run time. In the designer the property keeps its
            // default.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                this.ShowHeaderFocus = DefaultBoolean.True;
            }
        }

        /// <summary>
        /// Dispose event handling
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate instance still removes the original handler, because delegates
                // compare equal by target and method.
                this.KeyDown -= new KeyEventHandler(LANRERIATabControl_KeyDown);
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Properties

        /// <summary>
        /// LANRERIAVisibility
        /// </summary>
        private bool m_LANRERIAVisibility = true;

        [BrowsableAttribute(false)]
        [DefaultValue(true)]
        public bool LANRERIAVisibility
        {
            get { return m_LANRERIAVisibility; }
            set
            {
                //Change if changing
                if (m_LANRERIAVisibility != value)
                {
                    this.Visible = value;
                    m_LANRERIAVisibility = value;
                }

                //Label
                if (m_ControlLabel != null)
                {
                    m_ControlLabel.LANRERIAVisibility = value;
                }
            }
        }

        /// <summary>
        /// The linked label
        /// </summary>
        private LANRERIALabel m_ControlLabel;

        [BrowsableAttribute(false)]
        [DefaultValue(null)]
        public LANRERIALabel ControlLabel
        {
            get { return m_ControlLabel; }
            set
            {
                m_ControlLabel = value;
                LANRERIAVisibility = LANRERIAVisibility;
            }
        }

        /// <summary>
        /// Suppress typical sending tab
        /// </summary>
        [BrowsableAttribute(false)]
        [DefaultValue(false)]
        public bool SupressSendTabKey
        {
            get;
            set;
        }

        /// <summary>
        /// Control Name
        /// </summary>
        [BrowsableAttribute(false)]
        [DefaultValue("")]
        public string ControlUniqueName
        {
            get;
            set;
        }

        /// <summary>
        /// Data Type
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValue(LANRERIADataType.NoDataType)]
        public LANRERIADataType DataType
        {
            get;
            set;
        }

        /// <summary>
        /// For Backward support and consistency we will define a Item property
        /// </summary>
        public XtraTabPageCollection TabPagesItems
        {
            get
            {
                return this.TabPages;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Keydown to handle return key
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LANRERIATabControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys are handled only while the tab control itself has focus, not a control on one
            // of its pages.
            if (this.Focused)
            {
                // Return and Down move forward unless SupressSendTabKey is set. When suppressed,
                // e.Handled stays false and the key goes on to normal handling.
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Down)
                {
                    if (!SupressSendTabKey)
                    {
                        SendKeys.Send(LANRERIAKeyUtility.SendTabKey);
                        e.Handled = true;
                    }
                }
                else if (e.KeyCode == Keys.Up)
                {
                    // Up always moves back; SupressSendTabKey does not apply to it.
                    SendKeys.Send(LANRERIAKeyUtility.SendShiftTabKey);
                    e.Handled = true;
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Hides the tab page given the tab page index
        /// </summary>
        /// <param name="iIndex"></param>
        public void HideTabPage(Int32 iIndex)
        {
            // The index is not range-checked here.
            this.TabPagesItems[iIndex].PageVisible = false;
        }

        /// <summary>
        /// Hides the tab page given the tab page name
        /// </summary>
        /// <param name="strName"></param>
        public void HideTabPage(string strName)
        {
            if (string.IsNullOrWhiteSpace(strName)) { return; }

            // The foreach casts every page to LANRERIATabItem, so any page of another XtraTabPage
            // type throws. Every page with a matching name is hidden, not just the first.
            foreach (LANRERIATabItem itmTabPage in this.TabPagesItems)
            {
                if (itmTabPage.Name == strName)
                {
                    itmTabPage.PageVisible = false;
                }
            }
        }

        /// <summary>
        /// Hides the tab page passed as param
        /// </summary>
        /// <param name="page"></param>
        public void HideTabPage(LANRERIATabItem page)
        {
            // Null is ignored. The page is not checked against this control's pages.
            if (page == null) { return; }

            page.PageVisible = false;
        }


        /// <summary>
        /// Shows hidden tab page given the tab page index
        /// </summary>
        /// <param name="iIndex"></param>
        public void ShowHiddenTabPage(Int32 iIndex)
        {
            // The index is not range-checked here.
            this.TabPagesItems[iIndex].PageVisible = true;
        }

        /// <summary>
        /// Shows hidden tab page given the tab page name
        /// </summary>
        /// <param name="strName"></param>
        public void ShowHiddenTabPage(string strName)
        {
            if (string.IsNullOrWhiteSpace(strName)) { return; }

            // Every page is cast to LANRERIATabItem, and every page whose name matches is shown.
            foreach (LANRERIATabItem itmTabPage in this.TabPagesItems)
            {
                if (itmTabPage.Name == strName)
                {
                    itmTabPage.PageVisible = true;
                }
            }
        }

        /// <summary>
        /// Shows hidden tab page given its page object
        /// </summary>
        /// <param name="tabPage"></param>
        public void ShowHiddenTabPage(LANRERIATabItem tabPage)
        {
            // Only a page that belongs to this control is shown; null or a foreign page is
            // ignored.
            if (tabPage == null || !(this.TabPages.Contains(tabPage))) { return; }

            tabPage.PageVisible = true;
        }
        #endregion

        #region Item Collections Reference

        protected override XtraTabPageCollection CreateTabCollection()
        {
            // New pages then come from LANRERIATabItems.CreatePage as LANRERIATabItem, which the
            // name-based loops cast to.
            return new LANRERIATabItems(this);
        }
        #endregion



    }


    #region Item Collections
    /// <summary>
    /// Tab page collection that creates LANRERIA Tab Items
    /// </summary>
    [ListBindable(false)]
    public class LANRERIATabItems : XtraTabPageCollection
    {
        public LANRERIATabItems(DevExpress.XtraTab.XtraTabControl tabControl)
            : base(tabControl) { }
        protected override DevExpress.XtraTab.XtraTabPage CreatePage() { return new LANRERIATabItem(); }
    }


    /// <summary>
    /// Creating a new LANRERIA Tab Item for Items Collections Reference
    /// </summary>
    public class LANRERIATabItem : XtraTabPage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public LANRERIATabItem()
        {
            this.DoubleBuffered = true;
        }
    }
    #endregion
}
