/*
 * Extends the DevExpress error provider with the same IFCAUserControl property set the form
 * controls use, all reset to defaults in the constructor. Its visibility flag is a plain stored
 * value, so setting it changes nothing on screen.
 */
using System.ComponentModel;
using DevExpress.XtraLayout;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;
using DevExpress.XtraEditors.DXErrorProvider;

namespace JalroNix
{
    [ToolboxBitmap(typeof(ErrorProvider))]
    public class LANRERIAErrorProvider : DXErrorProvider, IFCAUserControl
    {
        private LANRERIALabel m_ControlLabel = null;
	    public LANRERIAErrorProvider() : base()
		{
			ConfigureComponent();
		}

		[Browsable(false), DefaultValue(true)]
		public bool LANRERIAVisibility { get; set; }

		[Browsable(false), DefaultValue(null)]
		public LANRERIALabel ControlLabel
		{
			get { return m_ControlLabel; }
			set 
			{
				m_ControlLabel = value;
				// Visibility here is an auto-property, so this write stores the same value back
				// and, unlike the control wrappers, pushes nothing to the label.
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
