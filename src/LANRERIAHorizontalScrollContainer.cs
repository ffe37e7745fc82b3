using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LANRERIASoftUtility;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalroNix
{
    /// <summary>
    /// LANRERIAHorizontalScrollContainer that is used to contain controls and provide horizontal scrolling button
    /// </summary>
    [ToolboxBitmap(typeof(XtraUserControl), "Button.bmp")]
    public class LANRERIAHorizontalScrollContainer : XtraUserControl, IFCAUserControl
    {
        /// <summary>
        /// The control is 40 pixels high when the scrollbar is shown and 20 pixels otherwise.
        /// Widget icons and buttons use the 20-pixel height.
        /// </summary>
        private int m_HeightWithScrollBar = 40;
        private int m_HeightWithoutScrollBar = 20;
        /// <summary>
        /// Tracks the scroll offset from both the buttons and the scrollbar, so button steps
        /// continue from where the user left off.
        /// </summary>
        int m_ScrollPos = 0;
        int m_MaxScrollPos = 0;
        
        private SimpleButton btnLeft;
        
        private SimpleButton btnRight;
        private XtraScrollableControl mainScrollableControl;

        private bool m_bShowHorizontalScroll;

        /// <summary>
        /// LANRERIAHorizontalScrollContainer constructor
        /// </summary>
        public LANRERIAHorizontalScrollContainer()
        {
            InitializeComponent();
            LANRERIAVisibility = true;
            ControlLabel = null;
            SupressSendTabKey = false;
            ControlUniqueName = "";
            DataType = LANRERIADataType.LANRERIA_DATATYPE_CHAR;

            // Images and drag-and-drop are set up only at run time, not in the designer.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                btnLeft.Image = LANRERIAResourceUtility.GetImage("ImageBack", LANRERIAImageEnum.LANRERIA_IMAGE_I16);
                btnRight.Image = LANRERIAResourceUtility.GetImage("ImageForward", LANRERIAImageEnum.LANRERIA_IMAGE_I16);
                // Each button is sized to its image when one loads; otherwise it keeps the
                // 20-pixel designer size.
                if(btnLeft.Image != null)
                    btnLeft.Size = btnLeft.Image.Size;
                if(btnRight.Image != null)
                    btnRight.Size = btnRight.Image.Size;
                btnLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
                btnRight.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
                btnLeft.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
                btnRight.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;

                this.AllowDrop = true;
                this.DragEnter += LANRERIAHorizontalScrollContainer_DragEnter;
                this.DragDrop += LANRERIAHorizontalScrollContainer_DragDrop;
            }
            // Set outside the run-time check so the designer also sees 10, which matches
            // DefaultValue(10).
            this.DeltaScroll = 10;
        }

        /// <summary>
        /// Dropping a widget detaches it from its parent and closes it. Any other drag data is
        /// ignored.
        /// </summary>
        private  void LANRERIAHorizontalScrollContainer_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            LANRERIAWidget.LANRERIAWidgetDragData dragData = e.Data.GetData(typeof(LANRERIAWidget.LANRERIAWidgetDragData)) as LANRERIAWidget.LANRERIAWidgetDragData;

            if (dragData != null && dragData.WidgetControl != null)
            {
                dragData.WidgetControl.Parent = null;
                dragData.WidgetControl.CloseWidget();
            }
        }

        /// <summary>
        /// Only widget drag data that carries a control is accepted. Everything else gets
        /// DragDropEffects.None, so no drop is raised for it.
        /// </summary>
        private void LANRERIAHorizontalScrollContainer_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            LANRERIAWidget.LANRERIAWidgetDragData dragData = e.Data.GetData(typeof(LANRERIAWidget.LANRERIAWidgetDragData)) as LANRERIAWidget.LANRERIAWidgetDragData;

            if (dragData != null && dragData.WidgetControl != null)
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Default padding space around the control for user changes
        /// </summary>
        protected override System.Windows.Forms.Padding DefaultPadding
        {
            get { return new System.Windows.Forms.Padding(0); }
        }

        /// <summary>
        /// Default margin space of the control used to calculate the layout for user changes
        /// </summary>
        protected override System.Windows.Forms.Padding DefaultMargin
        {
            get { return new System.Windows.Forms.Padding(1); }
        }

        private bool m_LANRERIAVisibility =  true;

        /// <summary>
        /// LANRERIA visibility property is needed so that Control Visibility can be manipulated without altering the container content.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [LANRERIA visibility]; otherwise, <c>false</c>.
        /// </value>
        [Browsable(false)]
        [DefaultValue(true)]
        public bool LANRERIAVisibility
        {
            set
            {
                // base.Visible changes only on a real change, but the label is updated every time.
                // ControlLabel relies on this to push the current state to a new label.
                if (m_LANRERIAVisibility != value)
                {
                    base.Visible = value;
                    m_LANRERIAVisibility = value;
                }
                if (m_ControlLabel != null)
                {
                    m_ControlLabel.LANRERIAVisibility =value;
                }
            }
            get
            {
                return m_LANRERIAVisibility;
            }
        }

        private LANRERIALabel m_ControlLabel;
        /// <summary>
        /// Assign the Label that describe out Name the this control.
        /// This LANRERIALabel is usually the label at the left of the control.
        /// </summary>
        /// <value>
        /// The control label.
        /// </value>
        [Browsable(false)]
        [DefaultValue(null)]
        public LANRERIALabel ControlLabel //to control from parent
        {
            get { return m_ControlLabel; }
            set
            {
                m_ControlLabel = value;
                // Assigning the property to itself pushes the current visibility onto the newly
                // set label.
                this.LANRERIAVisibility = LANRERIAVisibility;
            }
        }

        /// <summary>
        /// Gets the amount when horizontal scrolling button pressed. default 10
        /// </summary>
        /// <value>
        /// The horizontal scroll position change.
        /// </value>
        [DefaultValue(10)]
        public int DeltaScroll
        {
            get;
            set;
        }

        /// <summary>
        /// Set this property to true to supress sending Tab key when the TAB key is pressed.
        /// This usually is when TAB key can be used for other purposes like specific keyboard key
        /// or shortcut.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [supress send tab key]; otherwise, <c>false</c>.
        /// </value>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool SupressSendTabKey { get; set; }

        /// <summary>
        /// Gets/Sets from control unique name, since the Name might not be enough for comparison in 2 base control.
        /// </summary>
        /// <value>
        /// The name of the control unique.
        /// </value>
        [Browsable(false)]
        [DefaultValue("")]
        public string ControlUniqueName { get; set; }

        /// <summary>
        ///     Gets/sets data type for the container.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(LANRERIADataType.LANRERIA_DATATYPE_CHAR)]
        public LANRERIADataType DataType { get; set; }

        /// <summary>
        /// Controls the Left.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnLeft_Click(object sender, EventArgs e)
        {
            ScrollControl(true);
        }

        /// <summary>
        /// Controls the Right.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnRight_Click(object sender, EventArgs e)
        {
            ScrollControl(false);
        }

        /// <summary>
        /// The Fill control is added before the docked buttons so the buttons claim their edges
        /// first and the scroll area fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnLeft = new DevExpress.XtraEditors.SimpleButton();
            this.btnRight = new DevExpress.XtraEditors.SimpleButton();
            this.mainScrollableControl = new DevExpress.XtraEditors.XtraScrollableControl();
            this.SuspendLayout();
            // 
            // btnLeft
            // 
            this.btnLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnLeft.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnLeft.Location = new System.Drawing.Point(0, 0);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(20, m_HeightWithoutScrollBar);
            this.btnLeft.TabIndex = 0;
            this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            // 
            // btnRight
            // 
            this.btnRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRight.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnRight.Location = new System.Drawing.Point(280, 0);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(20, m_HeightWithoutScrollBar);
            this.btnRight.TabIndex = 1;
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            // 
            // mainScrollableControl
            // 
            this.mainScrollableControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainScrollableControl.Location = new System.Drawing.Point(20, 0);
            this.mainScrollableControl.Name = "mainScrollableControl";
            this.mainScrollableControl.Size = new System.Drawing.Size(260, m_HeightWithoutScrollBar);
            this.mainScrollableControl.TabIndex = 2;
            // 
            // LANRERIAHorizontalScrollContainer
            // 
            this.Controls.Add(this.mainScrollableControl);
            this.Controls.Add(this.btnRight);
            this.Controls.Add(this.btnLeft);
            this.Name = "LANRERIAHorizontalScrollContainer";
            this.Size = new System.Drawing.Size(300, m_HeightWithoutScrollBar);
            this.ResumeLayout(false);
            mainScrollableControl.HorizontalScroll.Visible = false;
            mainScrollableControl.VerticalScroll.Visible = false;
            mainScrollableControl.Scroll += MainScrollableControl_Scroll;

        }

        /// <summary>
        /// Only horizontal scroll events update m_ScrollPos.
        /// </summary>
        void MainScrollableControl_Scroll(object sender, XtraScrollEventArgs e)
        {
            if (e.ScrollOrientation == DevExpress.XtraEditors.ScrollOrientation.HorizontalScroll)
                m_ScrollPos = e.NewValue;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The drag handlers were only attached at run time; removing a handler that was never
            // attached has no effect.
            if (disposing)
            {
                this.DragEnter -= LANRERIAHorizontalScrollContainer_DragEnter;
                this.DragDrop -= LANRERIAHorizontalScrollContainer_DragDrop;
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Adds the control.
        /// </summary>
        /// <param name="control">The control.</param>
        public void AddControl(Control control)
        {
            if (control == null)
                return;

            //if the newly added control is a widget
            LANRERIAWidget controlWidget = control as LANRERIAWidget;
            // A widget adds only its icon, as a 20 by 20 square docked right. The widget control
            // itself is not placed here.
            if (controlWidget != null)
            {
                //just show the mini version
                Control controlIcon = controlWidget.GetControlIcon();
                controlIcon.Size = new System.Drawing.Size(m_HeightWithoutScrollBar, m_HeightWithoutScrollBar);
                controlIcon.Dock = System.Windows.Forms.DockStyle.Right;
                mainScrollableControl.Controls.Add(controlIcon);
            }
            else
            {
                control.Dock = System.Windows.Forms.DockStyle.Right;
                mainScrollableControl.Controls.Add(control);
            }
            // Re-applies the current scrollbar state. It returns early when nothing differs.
            this.ShowHorizontalScroll(m_bShowHorizontalScroll);
            SetMaxScroll();
        }

        /// <summary>
        /// The maximum is the largest Right edge among the children. For children ending at 120 and
        /// 260 it is 260, and with no children it is 0.
        /// </summary>
        private void SetMaxScroll()
        {
            int maxScroll = 0;
            foreach (Control ctrl in mainScrollableControl.Controls)
            {
                if (ctrl.Right > maxScroll)
                    maxScroll = ctrl.Right;
            }
            m_MaxScrollPos = maxScroll;
        }

        /// <summary>
        /// Gets the controls.
        /// </summary>
        /// <returns>The controls of the scrollable area.</returns>
        public Control.ControlCollection GetControls()
        {
            return mainScrollableControl.Controls;
        }

        /// <summary>
        /// Scroll the control on left or right clicked.
        /// </summary>
        /// <param name="left">if set to <c>true</c> [left].</param>
        private void ScrollControl(bool left)
        {
            if (left)
            {
                m_ScrollPos -= DeltaScroll;
                // Scrolling left never goes below 0.
                if (m_ScrollPos < 0) 
                    m_ScrollPos = 0;
            }
            else
            {
                m_ScrollPos += DeltaScroll;
                // Past the maximum, the position becomes m_MaxScrollPos + 5. With a maximum of
                // 260, a position of 255 and DeltaScroll 10, the result is 265.
                if (m_ScrollPos > m_MaxScrollPos) m_ScrollPos = m_MaxScrollPos + 5;
            }
            mainScrollableControl.AutoScrollPosition = new Point(m_ScrollPos, 0);
        }

        /// <summary>
        /// Shows the horizontal scroll.
        /// </summary>
        public void ShowHorizontalScroll(bool bVisible)
        {
            // Skips only when both the stored flag and the actual scrollbar already match, so a
            // scrollbar whose visibility changed elsewhere is still corrected.
            if (bVisible == m_bShowHorizontalScroll &&
                bVisible == mainScrollableControl.HorizontalScroll.Visible)
                return;

            m_bShowHorizontalScroll = bVisible;
            if (bVisible)
            {
                // The extra 20 pixels over m_HeightWithoutScrollBar leave room for the scrollbar
                // below the 20-pixel content row.
                this.Height = m_HeightWithScrollBar;
                this.mainScrollableControl.HorizontalScroll.Visible = bVisible;
            }
            else
            {
                this.Height = m_HeightWithoutScrollBar;
                this.mainScrollableControl.HorizontalScroll.Visible = bVisible;
            }
        }
    }
}
