/*
 * Extends the standard font dialog with a visibility flag, a label link typed as any Control and a
 * tab-suppression flag, and caps the selectable font size.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;

namespace JalroNix
{
    [ToolboxBitmap(typeof(System.Windows.Forms.FontDialog))]
    public class LANRERIAFontDialog: FontDialog
	{
        private Control m_ControlLabel = null;
	    public LANRERIAFontDialog() : base()
		{
			ConfigureComponent();
		}

		[Browsable(false), DefaultValue(true)]
		public bool LANRERIAVisibility { get; set; }

		[Browsable(false), DefaultValue(null)]
		public Control ControlLabel
		{
			get { return m_ControlLabel; }
			set 
			{
				m_ControlLabel = value;
				// Only writes the same auto-property value back; the label is stored but nothing
				// is propagated to it.
				this.LANRERIAVisibility = this.LANRERIAVisibility;
			}
		}

		[Browsable(false), DefaultValue(false)]
        public bool SupressSendTabKey { get; set; }

		private void ConfigureComponent()
		{
			this.LANRERIAVisibility = true;
			this.ControlLabel = null;
            // MaxSize limits the largest point size the dialog offers to 14.
            this.MaxSize = 14;
			this.SupressSendTabKey = false;
		}
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
	}
}
