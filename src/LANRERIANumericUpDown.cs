/*
 * Wraps a DevExpress spin editor so that it joins the shared user-control scheme. That scheme
 * covers a visibility flag that also drives an optional caption label, a Return key that moves
 * focus onward by sending a keystroke, and a highlight colour while the editor has focus. The
 * constructor runs ConfigureComponent, which sets the defaults and subscribes three event
 * handlers, and Dispose removes the same handlers. Enter and Leave share m_DefaultBackColor, so
 * the colour saved on Enter is the one that Leave restores.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using LANRERIASoftUtility;

namespace JalroNix {

    /// <summary>
    /// Class of Numeric Up Down within JalroNix
    /// </summary>
    public class LANRERIANumericUpDown : DevExpress.XtraEditors.SpinEdit, IFCAUserControl {

        /// <summary>
        /// Member variable of control label within class
        /// </summary>
        private LANRERIALabel m_ControlLabel = null;

        /// <summary>
        /// Member variable of visibility within class
        /// </summary>
        private bool m_LANRERIAVisibility = true;

        /// <summary>
        /// Member variable of default backcolor within class
        /// </summary>
        private Color m_DefaultBackColor = LANRERIAUserControlDefaultConstants.TEXT_TYPE_NO_FOCUS_BACK_COLOR;

        /// <summary>
        /// Class constructor
        /// </summary>
        public LANRERIANumericUpDown() {
            // Each property starts at the value its DefaultValue attribute names.
            this.ConfigureComponent();
        }

        [Browsable(false),
         DefaultValue(true)]
        public bool LANRERIAVisibility {
            get { return m_LANRERIAVisibility; }
            // Visible is touched only when the flag changes, but the label is assigned on every
            // set. Because m_LANRERIAVisibility is already true from its initializer, setting true
            // in ConfigureComponent leaves Visible alone.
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
                // Assigning the property to itself pushes the current flag to the newly attached
                // label, because the setter forwards to the label even when the value is
                // unchanged. For example, a hidden editor that is given a label passes false to
                // that label.
                this.LANRERIAVisibility = this.LANRERIAVisibility;
            }
        }

        protected override Padding DefaultPadding { get { return new Padding(0); } }

        protected override Padding DefaultMargin { get { return new Padding(0); } }

        [DefaultValue(true)]
        public bool IsNullAllow { get; set; }
        
        [Browsable(false),
         DefaultValue(false)]
        public bool SupressSendTabKey { get; set; }

        [Browsable(false),
         DefaultValue("")]
        public string ControlUniqueName { get; set; }
       
        [Browsable(true),
         DefaultValue(LANRERIADataType.STRING)]
        public LANRERIASoftUtility.LANRERIADataType DataType { get; set; }

        private void LANRERIANumericUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            // When SupressSendTabKey is false, Return is replaced by the keystroke
            // LANRERIAKeyUtility.SendTabKey and the event is marked handled. Other keys pass
            // through untouched.
            if (e.KeyCode == Keys.Return && !SupressSendTabKey) {
                SendKeys.Send(LANRERIAKeyUtility.SendTabKey);
                e.Handled = true;
            }
        }

        private void LANRERIANumericUpDown_Enter(object sender, EventArgs e) {
            // The colour is saved before it is overwritten. If Leave ran without a prior Enter,
            // the field initializer's colour would be restored instead.
            this.m_DefaultBackColor = this.BackColor;
            this.BackColor = LANRERIAUserControlDefaultConstants.TEXT_TYPE_WITH_FOCUS_BACK_COLOR;
        }

        private void LANRERIANumericUpDown_Leave(object sender, EventArgs e) {
            this.BackColor = this.m_DefaultBackColor;
        }

        private void ConfigureComponent() {
            this.LANRERIAVisibility = true;
            this.ControlLabel = null;
            this.SupressSendTabKey = false;
            this.IsNullAllow = true;
            this.ControlUniqueName = "";
            this.DataType = LANRERIADataType.STRING;
            
            this.Leave += new EventHandler(this.LANRERIANumericUpDown_Leave);
            this.Enter += new EventHandler(this.LANRERIANumericUpDown_Enter);
            this.KeyDown += new KeyEventHandler(this.LANRERIANumericUpDown_KeyDown);
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Removing a freshly created delegate works because delegates compare equal by
                // their target and method.
                this.Leave -= new EventHandler(this.LANRERIANumericUpDown_Leave);
                this.Enter -= new EventHandler(this.LANRERIANumericUpDown_Enter);
                this.KeyDown -= new KeyEventHandler(this.LANRERIANumericUpDown_KeyDown);
            }
            base.Dispose(disposing);
        }
    }
}
