using System;
using System.ComponentModel;
using System.Windows.Forms;
using LANRERIASoftUtility;
using DevExpress.XtraEditors;
using System.Drawing;

namespace JalroNix
{
    /// <summary>
    /// this class displays a widget
    /// </summary>
    public class LANRERIAWidget : XtraUserControl, IFCAUserControl
    {
        #region members

        /// <summary>
        /// constant stores the default refresh time
        /// </summary>
        public const int DEFAULT_REFRESH_TIME = 3600000;

        /// <summary>
        /// to refresh widget at regular interval
        /// </summary>
        public LANRERIATimer RefreshTimer = new LANRERIATimer();

        /// <summary>
        /// Drag handle for the widget. Its Tag holds this widget, so
        /// LANRERIAWidgetBox.GetWidgetControl can return it.
        /// </summary>
        private LANRERIAWidgetBox m_PictureBox;

        private ToolTip m_ToolTip = new ToolTip();

        private LANRERIALabel m_ControlLabel = null;

        #endregion members

        #region events

        /// <summary>
        /// WidgetClose is raised from the Remove menu item after CloseWidget, with null event args.
        /// </summary>
        public delegate void WidgetCloseEvent(object sender, EventArgs e);
        public event WidgetCloseEvent WidgetClose;
        #endregion Events

        #region constructor

        public LANRERIAWidget()
		{
			// Designer settings come first; ConfigureComponent then builds the menu and the drag
			// handle.
			InitializeComponent();
            ConfigureComponent();
		}
        #endregion

        #region methods
        /// <summary>
        /// Configures the component
        /// </summary>
        private void ConfigureComponent()
        {
            // Order matters here. WidgetText is set before SetImage reads it for the tooltip, and
            // m_PictureBox exists before SetImage and the handlers use it.
            this.LANRERIAVisibility = true;
            ControlLabel = null;
            SupressSendTabKey = false;
            WidgetText = "";
            // The box is not added to this control's Controls; GetControlIcon hands it to whatever
            // places it.
            m_PictureBox = new LANRERIAWidgetBox();
            m_PictureBox.BackgroundImageLayout = ImageLayout.Stretch;
            m_PictureBox.MouseDown += m_PictureBox_MouseDown;
            m_PictureBox.Tag = this;
            this.MouseDown += LANRERIAWidget_MouseDown;
            m_WidgetContextMenu = new System.Windows.Forms.ContextMenuStrip();
            
            // One menu item is made per WidgetContextMenu name, in ascending value order. Each
            // item's Name is the member name, so Opening can find it with Items[name]. Its Tag is
            // the member, so Click can map it back.
            string[] contextMenuItems = Enum.GetNames(typeof(WidgetContextMenu));
            string imageName = string.Empty;

            foreach (string menuItem in contextMenuItems)
            {
                ToolStripMenuItem menuItemTS = new ToolStripMenuItem();
                // Menu text is looked up in the GridContextMenu group, with the member name as the
                // key.
                menuItemTS.Text = LANRERIAResourceUtility.GetStringValue(string.Empty, menuItem, "GridContextMenu");
                menuItemTS.Click += new EventHandler(ContextMenu_Click);
                imageName = string.Empty;

                WidgetContextMenu widgetContextMenu = (WidgetContextMenu)Enum.
                Parse(typeof(WidgetContextMenu), menuItem);

                // Only Remove gets an icon; the other members pass an empty image name.
                switch (widgetContextMenu)
                {
                    case WidgetContextMenu.Remove:
                        imageName = "ImageWidgetClose"; break;
                    case WidgetContextMenu.Configure:
                        break;
                    case WidgetContextMenu.UpdateView:
                        break;
                    case WidgetContextMenu.SetRefreshTime:
                        break;
                }

                menuItemTS.Tag = widgetContextMenu;
                menuItemTS.Name = menuItem;
                menuItemTS.Image = LANRERIAResourceUtility.GetImage(imageName, LANRERIAImageEnum.SmallLabelIcon);
                m_WidgetContextMenu.Items.Add(menuItemTS);
            }

            this.ContextMenuStrip = m_WidgetContextMenu;

            // Subscribed after the strip is assigned, and removed in Dispose through the same
            // property.
            this.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
            ControlUniqueName = string.Empty;
            DataType = LANRERIADataType.ABC;
            SetImage("ImageExportTextDelimited");
            // 3,600,000 is 60 × 60 × 1000, one hour if the interval counts milliseconds. The timer
            // is given the interval here but not started.
            RefreshTimer.Interval = DEFAULT_REFRESH_TIME;
        }

        protected override void Dispose(bool disposing)
        {
            // Handlers come off before the objects are disposed. Setting m_WidgetContextMenu to
            // null makes a second call skip the menu.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                m_PictureBox.MouseDown -= m_PictureBox_MouseDown;
                this.MouseDown -= LANRERIAWidget_MouseDown;
                m_ToolTip.Dispose();
                this.ContextMenuStrip.Opening -= ContextMenuStrip_Opening;
                if (m_WidgetContextMenu != null && !m_WidgetContextMenu.IsDisposed)
                {
                    int menuItemCount = m_WidgetContextMenu.Items.Count;
                    if (menuItemCount > 0)
                    {
                        // Items are disposed from last to first, because disposing a ToolStripItem
                        // removes it from its owner's collection and would shift the later
                        // indexes.
                        for (int item = menuItemCount - 1; item >= 0; item--)
                        {
                            var toolStripmenuItem = m_WidgetContextMenu.Items[item];
                            toolStripmenuItem.Click -= ContextMenu_Click;
                            toolStripmenuItem.Dispose();
                        }
                    }
                    m_WidgetContextMenu.Dispose();
                    m_WidgetContextMenu = null;
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Non-chart widgets hide UpdateView and keep the default Configure text. Chart widgets get
        /// Configure relabelled with ConfigureChart on every opening. Nothing here makes UpdateView
        /// visible again, so a widget that later becomes Chart keeps it hidden.
        /// </summary>
        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            if (WidgetType != LANRERIAWidget.LANRERIAWidgetType.Chart)
            {
                this.ContextMenuStrip.Items[WidgetContextMenu.UpdateView.ToString()].Visible = false;
                return;
            }

            this.ContextMenuStrip.Items[WidgetContextMenu.Configure.ToString()].Text = LANRERIAResourceUtility.GetStringValue(string.Empty, "ConfigureChart", "GridContextMenu");

        }

        /// <summary>
        /// Items without a Tag are ignored. Enum.Parse succeeds only if the Tag's string form is
        /// the member name; any other string throws.
        /// </summary>
        private void ContextMenu_Click(object sender, EventArgs e)
        {
            ToolStripItem menuItem = sender as ToolStripItem;
            if (menuItem == null || menuItem.Tag == null)
            {
                return;
            }

            switch ((WidgetContextMenu)Enum.Parse(typeof(WidgetContextMenu),
                LANRERIAConvert.ToString(menuItem.Tag)))
            {
                case WidgetContextMenu.Configure:
                    {
                        ConfigureWidget();
                        break;
                    }
                case WidgetContextMenu.Remove:
                    {
                        // CloseWidget runs first, so the base has stopped the timer before
                        // listeners hear of the close.
                        CloseWidget();

                        if (WidgetClose != null)
                        {
                            WidgetClose(this, null);
                        }
                        break;
                    }
                case WidgetContextMenu.SetRefreshTime:
                    {
                        SetRefreshTimer();
                        break;
                    }
                case WidgetContextMenu.UpdateView:
                    {
                        // Called with isUpdate left false.
                        SaveView();
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Configure widget.
        /// </summary>
        public virtual void ConfigureWidget()
        { }

        /// <summary>
        /// Save widget's view
        /// </summary>
        public virtual void SaveView(bool isUpdate = false)
        { }

        /// <summary>
        /// Default timer.
        /// </summary>
        public virtual void SetRefreshTimer()
        { }

        /// <summary>
        /// Close widget.
        /// </summary>
        public virtual void CloseWidget()
        {
            // The base stops the refresh timer; overrides should call it to keep that.
            RefreshTimer.Stop();
        }

        /// <summary>
        /// A left-button press on the widget or on its box starts a drag carrying
        /// LANRERIAWidgetDragData, always with the box as the source. DoDragDrop returns only when
        /// the drag ends.
        /// </summary>
        private void LANRERIAWidget_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_PictureBox.DoDragDrop(new LANRERIAWidgetDragData(this), DragDropEffects.All);
            }
        }

        private void m_PictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            //start the dragging of the widget
            if (e.Button == MouseButtons.Left)
            {
                m_PictureBox.DoDragDrop(new LANRERIAWidgetDragData(this), DragDropEffects.All);
            }
        }

        /// <summary>
        /// sets the image reference
        /// </summary>
        /// <param name="strImage"></param>
        public void SetImage(string strImage)
        {
            // Falls back to the default image when strImage yields none. The tooltip is rebuilt
            // from WidgetText on each call, so call again after changing WidgetText.
            Image img = LANRERIAResourceUtility.GetImage(strImage,
                LANRERIAImageEnum.LargeLabelIcon);
            if (img == null)
            {
                img = LANRERIAResourceUtility.GetImage("ImageExportTextDelimited",
                    LANRERIAImageEnum.LargeLabelIcon);
            }
            m_PictureBox.BackgroundImage = img;
            string widgetTooltip = LANRERIAResourceUtility.GetStringValue(LANRERIAMenuMaster.ApplicationMenu.ToString(),
            WidgetText, StringType.Text.ToString());
            m_ToolTip.SetToolTip(m_PictureBox, widgetTooltip);
        }

        /// <summary>
        /// This will return the picture box which is used to drag and drop the widget
        /// </summary>
        /// <returns></returns>
        public Control GetControlIcon()
        {
            return m_PictureBox;
        }

        /// <summary>
        /// to Display Widget.
        /// </summary>
        public virtual void DisplayWidget()
        {
        }

        #endregion methods

        /// <summary>
        /// this property overrides the visible property from the base control class. This is the
        /// property that is used by LANRERIA to determine if a control is visible by a user or not. This
        /// allows us to set a control visible to false even though it may be displayed in the user
        /// interface.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(true)]
        public bool LANRERIAVisibility
        {
            // This property neither changes Visible nor updates ControlLabel, so the
            // self-assignment in the ControlLabel setter has no effect here.
            get;
            set;
        }

        /// <summary>
        /// the label control for this component so that when this property is visible is set the
        /// label is also set properly.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public LANRERIALabel ControlLabel
        {
            get
            {
                return m_ControlLabel;
            }
            set
            {
                m_ControlLabel = value;
                this.LANRERIAVisibility = this.LANRERIAVisibility;
            }
        }

        /// <summary>
        /// allows you to use the last control leave event on a control by stopping the issuance of the
        /// tab key. useful when the system uses the enter key to move to another control, and the tab
        /// key is used internally to pass its process off to another control.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool SupressSendTabKey { get; set; }

        /// <summary>
        /// use this property to help id your controls that are dropped into win/web/wap pages. these id's are
        /// then used to generate the layout id's from the definition file.
        /// </summary>
        [Browsable(false)]
        [DefaultValue("")]
        public string ControlUniqueName { get; set; }

        /// <summary>
        /// this property identifies the controls by its data type
        /// </summary>
        [Browsable(true)]
        [DefaultValue(LANRERIADataType.ABC)]
        public LANRERIADataType DataType { get; set; }

        /// <summary>
        /// this type identifies the type of widget
        /// </summary>
        [Browsable(false)]
        [DefaultValue(LANRERIAWidget.LANRERIAWidgetType.None)]
        public LANRERIAWidgetType WidgetType { get; set; }

        /// <summary>
        /// Flag for Save initialize
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public int WidgetInitialize { get; set; }

        /// <summary>
        /// this string stores the key with which widget header text will be displayed
        /// </summary>
        [Browsable(false)]
        [DefaultValue("")]
        public string WidgetText { get; set; }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LANRERIAWidget
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Margin = new Padding(0);
            this.Name = "LANRERIAWidget";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Data container for the drag and drop. Contains all the reference to the items to be dragged and dropped
        /// </summary>
        public class LANRERIAWidgetDragData
        {
            public LANRERIAWidget WidgetControl; // reference to the LANRERIAWidget control

            /// <summary>
            /// Leaves WidgetControl null, so drop targets should check for it.
            /// </summary>
            public LANRERIAWidgetDragData()
            {

            }

            public LANRERIAWidgetDragData(LANRERIAWidget widget)
            {
                WidgetControl = widget;
            }
        }

        public enum LANRERIAWidgetType
        {
            None,
            KPI,
            Chart,
            TODO,
            QuickLinks,
            Generals,
            Map,
            MessageLogger,
            ApplicationMenu,
            Notepad,
            PendingAuthorization
        }

        /// <summary>
        /// Created in ConfigureComponent and set to null once disposed.
        /// </summary>
        private ContextMenuStrip m_WidgetContextMenu;
        private IContainer components;

        /// <summary>
        /// WidgetContextMenu is the enumeration which have the name of the
        /// menu items of the widget context menu
        /// </summary>
        private enum WidgetContextMenu
        {
            /// <summary>
            /// Values are spaced by two. Menu items are ordered by these values and matched by
            /// name.
            /// </summary>
            Configure = 0,
            Remove = 2,
            UpdateView = 4,
            SetRefreshTime = 6
        }
    }

    /// <summary>
    /// this class behaves like Picture box that is just the view part and does't have any handling part.The view part is the gridview and chart control which is handled separately in widget
    /// </summary>
    public class LANRERIAWidgetBox : LANRERIAPictureBox
    {
        /// <summary>
        /// A null Tag gives null; a Tag of any other type throws InvalidCastException.
        /// </summary>
        public LANRERIAWidget GetWidgetControl()
        {
            return (LANRERIAWidget)this.Tag;
        }
    }
}
