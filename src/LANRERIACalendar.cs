using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraScheduler;
using System.ComponentModel.Design;
using LANRERIASoftUtility;

namespace JalroNix
{
    /// <summary>
    /// Date navigator with the same linked-label visibility contract as the other LANRERIA
    /// controls.
    /// </summary>
    public class LANRERIACalendar : DateNavigator, IFCAUserControl
    {
        /// <summary>
        /// This property Override DefaultPadding property from Control.
        /// </summary>
        protected override System.Windows.Forms.Padding DefaultPadding => new System.Windows.Forms.Padding(0);
        /// <summary>
        /// This property Override DefaultMargin property from Control.
        /// </summary>
        protected override System.Windows.Forms.Padding DefaultMargin => new System.Windows.Forms.Padding(0);

        #region "FIELD"
        private LANRERIALabel m_ControlLabel;
        private bool m_LANRERIAVisibility = true;
        #endregion

        #region "CUSTOM PROPERTY"
        /// <summary>
        /// This property is to set visibility of the both LANRERIAControl and LANRERIALabel.
        /// </summary>
        [Browsable(false), DefaultValue(true)]
        public bool LANRERIAVisibility
        {
            get => m_LANRERIAVisibility;

            set
            {
                // Visible is written only on a real change; the label is refreshed on every set so
                // it never lags behind this control.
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
                // Self-assignment re-runs the visibility setter so the newly attached label takes
                // this control's current visibility.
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

        #region "CONSTRUCTOR"
        public LANRERIACalendar()
        {
            ConfigureComponent();
        }

        #endregion

        #region "METHOD"
        private void ConfigureComponent()
        {
            // The field already starts true, so neither this line nor clearing the label changes
            // Visible; they only restore the declared defaults.
            LANRERIAVisibility = true;
            ControlLabel = null;

            SupressSendTabKey = false;
            ControlUniqueName = "";
            DataType = LANRERIADataType.None;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion
    }
}
