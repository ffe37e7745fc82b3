/*
 * Supplies a DevExpress panel that takes part in the same user-control scheme as the other
 * controls. It has a visibility flag mirrored onto an optional caption label, and designer-facing
 * properties whose defaults ConfigureComponent sets from the constructor. Unlike the zero-padded
 * controls, it uses the shared container padding constant and draws double-buffered.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LANRERIASoftUtility;

namespace JalroNix {
    /// <summary>
    /// Panel class within JalroNix
    /// </summary>
    [ToolboxBitmap(typeof(PanelControl))]
    public class LANRERIAPanel : DevExpress.XtraEditors.PanelControl, IFCAUserControl {

        /// <summary>
        /// Member variable of control label within class
        /// </summary>
        private LANRERIALabel m_ControlLabel = null;

        /// <summary>
        /// Member variable of visibility within class
        /// </summary>
        private bool m_LANRERIAVisibility = true;

        /// <summary>
        /// Class constructor
        /// </summary>
        public LANRERIAPanel() {
            this.ConfigureComponent();
        }

        /// <summary>
        /// Inner padding is LANRERIAUserControlDefaultConstants.CONTAINER_PADDING, applied to all
        /// four sides, while the margin stays zero.
        /// </summary>
        protected override Padding DefaultPadding { get { return new Padding(LANRERIAUserControlDefaultConstants.CONTAINER_PADDING); } }

        protected override Padding DefaultMargin { get { return new Padding(0); } }

        [Browsable(false),
         DefaultValue(true)]
        public bool LANRERIAVisibility {
            get { return m_LANRERIAVisibility; }
            // Visible changes only when the flag changes, but the label is assigned on every call,
            // and ControlLabel relies on that.
            set {
                if (m_LANRERIAVisibility != value) {
                    this.Visible = value;
                    m_LANRERIAVisibility = value;
                }
                if (m_ControlLabel != null) {
                    m_ControlLabel.LANRERIAVisibility = value;
                }
            }
        }
        [Browsable(false),
         DefaultValue(null)]
        public LANRERIALabel ControlLabel {
            get { return m_ControlLabel; }
            set {
                m_ControlLabel = value;
                // Reassigning the current flag copies it onto the new label without changing this
                // panel's own visibility.
                this.LANRERIAVisibility = this.LANRERIAVisibility;
            }
        }

        [Browsable(false),
         DefaultValue(false)]
        public bool SupressSendTabKey { get; set; }

        [Browsable(false),
         DefaultValue("")]
        public string ControlUniqueName { get; set; }
        
        [Browsable(true),
         DefaultValue(LANRERIADataType.STRING)]
        public LANRERIADataType DataType { get; set; }

        private void ConfigureComponent() {
            // Double buffering paints through an off-screen buffer, which reduces flicker when the
            // panel and its children redraw.
            this.DoubleBuffered = true;

            this.LANRERIAVisibility = true;
            this.ControlLabel = null;
            this.SupressSendTabKey = false;
            this.ControlUniqueName = "";
            this.DataType = LANRERIADataType.STRING;
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
        }
    }
}
