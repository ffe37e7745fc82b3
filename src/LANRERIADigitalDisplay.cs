/*
 * Wraps the DevExpress gauge control so that it carries the shared IFCAUserControl properties: a
 * visibility flag that also drives an attached label, the label link itself, a tab-suppression
 * flag, a unique name and a data type. The constructor resets all of these through
 * ConfigureComponent. The control reports zero default padding and a one-pixel default margin.
 */
using System.ComponentModel;
using DevExpress.XtraLayout;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;
using DevExpress.XtraGauges.Win;

namespace JalroNix
{
	[ToolboxBitmap(typeof(GaugeControl), "Button.bmp")]
	public class LANRERIADigitalDisplay : GaugeControl, IFCAUserControl
	{
        /// <summary>
        /// Optional caption label whose visibility follows this control; null means there is
        /// nothing to keep in step.
        /// </summary>
        private LANRERIALabel m_ControlLabel = null;
        private bool m_LANRERIAVisibility = true;

		public LANRERIADigitalDisplay() : base()
		{
			ConfigureComponent();
		}

		[Browsable(false), DefaultValue(true)]
		public bool LANRERIAVisibility
		{
			get { return m_LANRERIAVisibility; }
			set 
			{
				// Visible is written only on a real change, but the label below is updated on
				// every set, so re-assigning the current value resyncs a newly attached label.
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
			get { return m_ControlLabel; }
			set 
			{
				m_ControlLabel = value;
				// Self-assignment re-runs the visibility setter so the new label takes the current
				// state; e.g. with visibility false, attaching a label hides it.
				this.LANRERIAVisibility = this.LANRERIAVisibility;
			}
		}
		
		[Browsable(false), DefaultValue(false)]
		public bool SupressSendTabKey
		{
			get;
			set;
		}

		[Browsable(false), DefaultValue("")]
		public string ControlUniqueName 
		{ 
			get; 
			set; 
		}

		[Browsable(true), DefaultValue(LANRERIASoftUtility.LANRERIADataType.TextData)]
		public LANRERIASoftUtility.LANRERIADataType DataType 
		{ 
			get; 
			set; 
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

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
	}
}
