using System.ComponentModel;
using System.Drawing;
using System.Linq;
using SmartAssembly.Attributes;
using System.ComponentModel.Design;
using System.Drawing.Design;
using LANRERIASoftUtility;
using DevExpress.XtraEditors;
using DevExpress.Utils;

namespace JalroNix
{
    /// <summary>
    /// Button built on SimpleButton that also carries an optional linked LANRERIALabel, whose
    /// visibility follows this button's LANRERIAVisibility.
    /// </summary>
    [ToolboxBitmap(typeof(DevExpress.XtraEditors.SimpleButton), "Button.bmp")]
    public class LANRERIAButton : DevExpress.XtraEditors.SimpleButton, IFCAUserControl
    {
        #region "ENUM"
        /// <summary>
        /// This enum will display the predefined type of LANRERIAButton.
        /// 
        /// None                        : It Display the Default Button without any icon.
        /// Cancel                      : It Display the Cancel Button.
        /// Exit                        : It Display the Exit Button.
        /// Other                       : It Display the Default Button without any icon.
        /// </summary>
        [DoNotObfuscate]
        [DoNotObfuscateType]
        public enum LANRERIAButtonType
        {
            None,
            Cancel,
            Exit,
            Other
        }

        #endregion

        #region "FIELD"
        private LANRERIALabel m_ControlLabel;
        private bool m_LANRERIAVisibility = true;
        #endregion

        #region "PROPERTY"
        /// <summary>
        /// This property Override DefaultPadding property from Control.
        /// </summary>
        protected override System.Windows.Forms.Padding DefaultPadding => new System.Windows.Forms.Padding(0);

        /// <summary>
        /// This property Override DefaultMargin property from Control.
        /// </summary>
        protected override System.Windows.Forms.Padding DefaultMargin => new System.Windows.Forms.Padding(LANRERIAUserControlDefaultConstants.BUTTON_MARGIN);
        #endregion

        #region "CUSTOM PROPERTY"
        [DefaultValue(LANRERIAButtonType.None)]
        public LANRERIAButtonType ButtonType { get; set; }

        /// <summary>
        /// This property is to set visibility of the both LANRERIAControl and LANRERIALabel.
        /// </summary>
        [Browsable(false), DefaultValue(true)]
        public bool LANRERIAVisibility
        {
            get => m_LANRERIAVisibility;

            set
            {
                // Visible is only written when the stored flag actually changes, but the label
                // below is updated on every set, so a label attached later still receives the
                // current state.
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
                // Assigning the property to itself pushes the current visibility onto the newly
                // attached label; with a null label nothing further happens.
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
        public LANRERIAButton()
        {
            ConfigureComponent();
        }

        #endregion

        #region "METHOD"
        private void ConfigureComponent()
        {
            ButtonType = LANRERIAButtonType.None;
            // The field already starts true, so this does not touch Visible, and with no label
            // attached yet it has no other effect.
            LANRERIAVisibility = true;
            ControlLabel = null;

            SupressSendTabKey = false;
            ControlUniqueName = "";
            DataType = LANRERIADataType.None;

            // UsageMode is Runtime only outside the designer, so the centred text alignment is
            // applied when the program runs but not while the form is open in the designer.
            if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)
            {
                this.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion
    }
}
