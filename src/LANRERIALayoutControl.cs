/*
 * DevExpress layout control extended so that every item, group and tabbed group it creates,
 * whether directly or while restoring a saved layout, is one of the LANRERIA subclasses here. The
 * control and its implementor both override the group factories. The implementor maps the stored
 * type name back to LANRERIALayoutControlItem, and that item reports the same name through
 * TypeName, so saved and restored layouts agree. Groups and items use zero paddings, and groups
 * hide their borders. The item's LANRERIAVisibility switches its layout visibility between Always
 * and Never and forwards the value to the hosted control.
 */
using System.ComponentModel;
using DevExpress.XtraLayout;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;
using DevExpress.Utils.Serializing.Helpers;

namespace JalroNix
{
    [ToolboxBitmap(typeof(LayoutControl))]
    public class LANRERIALayoutControl : LayoutControl, IFCAUserControl
    {
        private LANRERIALabel m_ControlLabel = null;
	    private bool m_LANRERIAVisibility = true;

        public LANRERIALayoutControl() : base()
		{
			ConfigureComponent();
		}
        public LANRERIALayoutControl(bool createFast) : base(createFast)
        {
            ConfigureComponent();
        }

        public LANRERIALayoutControl(bool fAllowUseSplitters, bool fAllowUseTabbedGroup) : base(fAllowUseSplitters, fAllowUseTabbedGroup)
        {
            ConfigureComponent();
        }

        /// <summary>
        /// The 'as' cast passes null to the item constructor when the parent is some other group
        /// type.
        /// </summary>
        public override BaseLayoutItem CreateLayoutItem(LayoutGroup parent)
        {
            return new LANRERIALayoutControlItem(parent as LayoutControlGroup);
        }
        public override LayoutGroup CreateLayoutGroup(LayoutGroup parent)
        {
            return new LANRERIALayoutControlGroup(parent);
        }
        public override TabbedGroup CreateTabbedGroup(LayoutGroup parent)
        {
            return new LANRERIATabbedControlGroup(parent);
        }

        /// <summary>
        /// Supplies the custom implementor, whose factory overrides match the ones on this control.
        /// </summary>
        protected override LayoutControlImplementor CreateILayoutControlImplementorCore()
        {
            return new LANRERIALayoutControlImplementor(this);
        }

        private void ConfigureComponent()
		{
			this.LANRERIAVisibility = true;
			this.ControlLabel = null;
			this.SupressSendTabKey = false;
			this.ControlUniqueName = "";
			this.DataType = LANRERIASoftUtility.LANRERIADataType.TextData;
		}

        protected override Padding DefaultPadding
        {
            get
            {
                return new Padding(0);
            }
        }

        protected override Padding DefaultMargin
        {
            get
            {
                return new Padding(1);
            }
        }
        
		[Browsable(false), DefaultValue(true)]
		public bool LANRERIAVisibility
		{
			get 
			{
				return m_LANRERIAVisibility;
			}
			set 
			{
				if (m_LANRERIAVisibility != value)                
				{
					this.Visible = value;
					m_LANRERIAVisibility = value;
				}
                if (m_ControlLabel != null)
                {
                    m_ControlLabel.LANRERIAVisibility = value;
                }
			}
		}

		[Browsable(false), DefaultValue(null)]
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

		[Browsable(false), DefaultValue(false)]
        public bool SupressSendTabKey { get; set; }

		[Browsable(false), DefaultValue("")]
		public string ControlUniqueName { get; set; }

		[Browsable(true), DefaultValue(LANRERIASoftUtility.LANRERIADataType.TextData)]
        public LANRERIASoftUtility.LANRERIADataType DataType { get; set; }
    }

    /// <summary>
    /// Implementor counterpart of the control's factories, so groups created through it are also
    /// the LANRERIA types.
    /// </summary>
    public class LANRERIALayoutControlImplementor : LayoutControlImplementor
    {
        public LANRERIALayoutControlImplementor(DevExpress.XtraLayout.ILayoutControlOwner owner): base(owner)
        {
        }
        public override LayoutGroup CreateLayoutGroup(LayoutGroup parent)
        {
            return new LANRERIALayoutControlGroup(parent);
        }
        public override TabbedGroup CreateTabbedGroup(LayoutGroup parent)
        {
            return new LANRERIATabbedControlGroup(parent);
        }

        protected override BaseLayoutItem CreateItemByType(XtraPropertyInfo info, string typeStr)
        {
            // The stored type string is compared with TYPE_NAME: a match yields the custom item,
            // and anything else falls back to the base factory.
            if (typeStr == LANRERIALayoutControlItem.TYPE_NAME)
            {
                return new LANRERIALayoutControlItem();
            }
            return base.CreateItemByType(info, typeStr);
        }

    }

    public class LANRERIALayoutControlGroup : LayoutControlGroup
    {
        public LANRERIALayoutControlGroup() : base()
        {
            this.ConfigureControl();
        }
        public LANRERIALayoutControlGroup(LayoutGroup lg) : base(lg)
        {
            this.ConfigureControl();
        }
        private void ConfigureControl()
        {
            // Borders are hidden so that nested groups add no frame, and DefaultPaddings below
            // removes their inner spacing.
            this.GroupBordersVisible = false;
        }
        protected override DevExpress.XtraLayout.Utils.Padding DefaultPaddings
        {
            get
            {    
                return new DevExpress.XtraLayout.Utils.Padding(0);
            }
        }
    }

    /// <summary>
    /// Tabbed group that differs from its base only in having zero default paddings.
    /// </summary>
    public class LANRERIATabbedControlGroup : TabbedControlGroup
    {
        public LANRERIATabbedControlGroup()
        {
        }
        public LANRERIATabbedControlGroup(LayoutGroup owner) : base(owner)
        {
        }
        protected override DevExpress.XtraLayout.Utils.Padding DefaultPaddings
        {
            get
            {
                return new DevExpress.XtraLayout.Utils.Padding(0);
            }
        }
    }

    public class LANRERIALayoutControlItem : LayoutControlItem, IFCAUserControl
    {
        /// <summary>
        /// Must equal what TypeName returns, because CreateItemByType compares against it when
        /// items are recreated.
        /// </summary>
        internal static string TYPE_NAME = "LANRERIALayoutControlItem";
        bool m_LANRERIAVisibility = true;

        public LANRERIALayoutControlItem() : base()
        {
        }
        public LANRERIALayoutControlItem(LayoutControlGroup layoutControlGroup)
            : base(layoutControlGroup)
        {
            // The field starts true, so this is a real change: the item's layout visibility
            // becomes Never and the flag becomes false.
            LANRERIAVisibility = false;
        }
        public LANRERIALayoutControlItem(LayoutControl layoutControl, Control control)
            : base(layoutControl, control)
        {
            // As in the group overload, but here a control is attached, so false is also forwarded
            // to it, either hiding it or setting its own LANRERIAVisibility.
            LANRERIAVisibility = false;
        }
        public override string TypeName
        {
            get { return TYPE_NAME; }
        }

        /// <summary>
        /// Zero paddings, so items take no extra space around their controls.
        /// </summary>
        protected override DevExpress.XtraLayout.Utils.Padding DefaultPaddings
        {
            get
            {
                return new DevExpress.XtraLayout.Utils.Padding(0);
            }
        }

        [Browsable(true), DefaultValue(true)]
        public bool LANRERIAVisibility
        {
            get { return m_LANRERIAVisibility; }
            set
            {
                if (m_LANRERIAVisibility != value)
                {
                    // True maps to Always and false to Never; no other LayoutVisibility value is
                    // used.
                    if (value == true)
                    {
                        this.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    }
                    else
                    {
                        this.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    }
                    m_LANRERIAVisibility = value;
                }
				// The layout visibility above is applied even when no control is hosted yet.
				if (Control == null)
				{
					return;
				}
                // Controls that implement IFCAUserControl get LANRERIAVisibility, so their
                // attached labels follow; other controls just get Visible.
                IFCAUserControl con = this.Control as IFCAUserControl;
                if (con != null)
                {
                    con.LANRERIAVisibility = value;
                }
                else
                {
                    this.Control.Visible = value;
                }
            }
        }

        /// <summary>
        /// Explicit implementation: the item has no caption label link, so reads return null and
        /// writes are ignored.
        /// </summary>
        LANRERIALabel IFCAUserControl.ControlLabel
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        
        [Browsable(false), DefaultValue(false)]
        public bool SupressSendTabKey { get; set; }

        [Browsable(false), DefaultValue("")]
        public string ControlUniqueName {   get; set; }

        [Browsable(true), DefaultValue(LANRERIASoftUtility.LANRERIADataType.TextData)]
        public LANRERIASoftUtility.LANRERIADataType DataType {   get; set; }
    }

}
