using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.ComponentModel.Design;
using System.Windows.Forms;
using SmartAssembly.Attributes;
using LANRERIASoftUtility;
using DevExpress.XtraEditors;

namespace JalroNix
{
    /// <summary>
    /// CheckEdit with label-linked visibility, keyboard focus movement through SendKeys, and a
    /// highlight background colour while it has focus.
    /// </summary>
    [ToolboxBitmap(typeof(CheckEdit))]
    public class LANRERIACheckBox : DevExpress.XtraEditors.CheckEdit, IFCAUserControl
    {
        
        #region "FIELD"
        private LANRERIALabel m_ControlLabel;
        private bool m_LANRERIAVisibility = true;
        /// <summary>
        /// Only a starting value; every Enter overwrites it with the current BackColor, so Leave
        /// restores whatever colour the control had when it gained focus.
        /// </summary>
        private Color m_DefaultBackColor = LANRERIAUserControlDefaultConstants.TEXT_TYPE_NO_FOCUS_BACK_COLOR;
        #endregion

        #region "PROPERTY"
        /// <summary>
        /// This property Override DefaultPadding property from Control.
        /// </summary>
        protected override System.Windows.Forms.Padding DefaultPadding => new System.Windows.Forms.Padding(0);

        /// <summary>
        /// This property Override DefaultMargin property from Control.
        /// </summary>
        protected override System.Windows.Forms.Padding DefaultMargin => new System.Windows.Forms.Padding(0);
        #endregion

        #region "CUSTOM PROPERTY"
        [DefaultValue(true)]
        public bool IsNullAllow { get; set; }

        /// <summary>
        /// This property is to set visibility of the both LANRERIAControl and LANRERIALabel.
        /// </summary>
        [Browsable(false), DefaultValue(true)]
        public bool LANRERIAVisibility
        {
            get => m_LANRERIAVisibility;

            set
            {
                if(m_LANRERIAVisibility != value)
                {
                    this.Visible = value;
                    m_LANRERIAVisibility = value;
                }
                if(m_ControlLabel != null)
                {
                    m_ControlLabel.LANRERIAVisibility = value;
                }
            }
        }

        /// <summary>
        /// This property is to set visibility of the LANRERIAControl that is attach to this FCAlable.
        /// </summary>
        [Browsable(false), DefaultValue(null)]
        public LANRERIALabel ControlLabel
        {
            get => m_ControlLabel;

            set
            {
                m_ControlLabel = value;
                LANRERIAVisibility = LANRERIAVisibility;
            }
        }

        /// <summary>
        /// Property is to control the send key setting.
        /// <br />
        /// FALSE:  A SendKeys would process forward and backward for the key Enter.
        /// TRUE:   Suppress any process and the event would be handle by user.
        /// </summary>
        [Browsable(false), DefaultValue(false)]
        public bool SupressSendTabKey { get; set; }

        /// <summary>
        /// Allow user to set unique name for this control, useful for identify controls
        /// in SupportLib.LANRERIAFocusUserControl,
        /// </summary>
        [Browsable(false), DefaultValue("")]
        public string ControlUniqueName { get; set; }

        /// <summary>
        /// Indicate the contain data type of this user control. Setable, this allow user control to auto check the user input from within
        /// without need for user to do event handle.
        /// </summary>
        [Browsable(true), DefaultValue(LANRERIADataType.None)]
        public LANRERIADataType DataType { get; set; }
        #endregion

        #region "FUNCTION"
        /// <summary>
        /// Get the string value of this control if checked, return 1 else 0, useful in database conversion.
        /// </summary>
        /// <returns></returns>
        public string StringValue()
        {
            // Gives the same 1/0 mapping as IntValue, as a string.
            return (Checked) ? "1" : "0";
        }

        /// <summary>
        /// Get the integer value of this control if checked, return 1 else 0, useful in database conversion.
        /// </summary>
        /// <returns></returns>
        public int IntValue()
        {
            return (Checked) ? 1 : 0;
        }
        #endregion

        #region "EVENT"
        private void LANRERIACheckBox_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                case Keys.Down:
                    // Enter and Down move focus forward only when SupressSendTabKey is false; when
                    // suppressed, the key stays unhandled and reaches the caller's own handlers.
                    // Up always moves focus back, whatever the flag says.
                    if (!SupressSendTabKey)
                    {
                        SendKeys.Send(LANRERIAKeyUtility.SendTabKey);
                        e.Handled = true;
                    }
                    break;
                case Keys.Up:
                    SendKeys.Send(LANRERIAKeyUtility.SendShiftTabKey);
                    e.Handled = true;
                    break;
                default:
                    break;
            }
        }

        private void LANRERIACheckBox_Enter(object sender, EventArgs e)
        {
            // The current colour must be captured before the focus colour replaces it; otherwise
            // Leave would have no colour to restore.
            m_DefaultBackColor = this.BackColor;
            this.BackColor = LANRERIAUserControlDefaultConstants.TEXT_TYPE_WITH_FOCUS_BACK_COLOR;
        }

        private void LANRERIACheckBox_Leave(object sender, EventArgs e)
        {
            this.BackColor = m_DefaultBackColor;
        }
        #endregion

        #region "CONSTRUCTOR"
        public LANRERIACheckBox()
        {
            ConfigureComponent();
        }
        #endregion

        #region "METHOD"
        private void ConfigureComponent()
        {
            // An auto-property would start false; setting true here matches [DefaultValue(true)],
            // so the designer treats it as the default.
            IsNullAllow = true;
            SupressSendTabKey = false;
            ControlUniqueName = "";
            DataType = LANRERIADataType.None;

            // These three handlers are attached once per instance and removed in Dispose.
            this.KeyDown += LANRERIACheckBox_KeyDown;
            this.Enter += LANRERIACheckBox_Enter;
            this.Leave += LANRERIACheckBox_Leave;
            // With the field already true and no label attached, these two lines only restore
            // defaults and do not change Visible.
            LANRERIAVisibility = true;
            ControlLabel = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.KeyDown -= LANRERIACheckBox_KeyDown;
                this.Enter -= LANRERIACheckBox_Enter;
                this.Leave -= LANRERIACheckBox_Leave;
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
