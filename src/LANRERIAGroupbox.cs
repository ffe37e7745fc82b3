/*
 * Wraps the DevExpress group panel with the shared IFCAUserControl properties, double buffering,
 * container padding from the shared constants and no outer margin. The caption is hidden by
 * default. Reading DefaultPadding also switches the caption on or off depending on whether Text
 * has non-blank content, so any code that queries the default padding can change caption
 * visibility. Visibility changes are mirrored to an optional attached label.
 */
using System.ComponentModel;
using DevExpress.XtraLayout;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;
using DevExpress.XtraGrid;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
namespace JalroNix
{
    [ToolboxBitmap(typeof(GroupControl))]
    public class LANRERIAGroupbox : GroupControl, IFCAUserControl
    {
        private LANRERIALabel m_ControlLabel = null;
	    private bool m_LANRERIAVisibility = true;

        public LANRERIAGroupbox() : base()
		{
			ConfigureComponent();
		}

        protected override System.Windows.Forms.Padding DefaultPadding
        {
            get
            {
                // This getter has a side effect: blank or whitespace Text hides the caption, and
                // any other text shows it.
                if (string.IsNullOrWhiteSpace(Text))
                {
                    ShowCaption = false;
                }
                else
                {
                    ShowCaption = true;
                }
                return new System.Windows.Forms.Padding(LANRERIAUserControlDefaultConstants.CONTAINER_PADDING);
            }
        }

        protected override System.Windows.Forms.Padding DefaultMargin
        {
            get
            {
                return new System.Windows.Forms.Padding(0);
            }
        }

        [DefaultValue(false)]
        public override bool ShowCaption
        {
            get
            {
                return base.ShowCaption;
            }
            set
            {
                base.ShowCaption = value;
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
                // The label is updated even when the value is unchanged, which lets the
                // ControlLabel setter resync a newly attached label.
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

		private void ConfigureComponent()
		{
			this.DoubleBuffered = true;
            // Reading DefaultPadding here may set ShowCaption from Text; the next line forces it
            // back to false, so a new group box starts without a caption.
            Padding = DefaultPadding;
            this.ShowCaption = false;
			this.LANRERIAVisibility = true;
			this.ControlLabel = null;
			this.SupressSendTabKey = false;
			this.ControlUniqueName = "";
			this.DataType = LANRERIASoftUtility.LANRERIADataType.TextData;
		}
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
	}
}
