using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using LANRERIASoftUtility;
using DevExpress.XtraEditors;

namespace JalroNix
{
    /// <summary>
    /// this class displays a waiting bar to the user.
    /// </summary>
    [ToolboxBitmap(typeof(MarqueeProgressBarControl))]
    public class LANRERIAWaitingBar : MarqueeProgressBarControl, IFCAUserControl
    {
        #region members

        /// <summary>
        /// the label control embedded in the LANRERIA control.
        /// </summary>
        private LANRERIALabel m_ControlLabel = null;

        #endregion members
        #region constructor

        public LANRERIAWaitingBar()
        {
            ConfigureComponent();
        }
        #endregion

        #region properties

        /// <summary>
        /// Padding and margin defaults come from the shared constants, both 0.
        /// </summary>
        protected override Padding DefaultPadding
        {
            get { return new Padding(LANRERIAUserControlDefaultConstants.USER_CONTROL_PADDING); }
        }

        protected override Padding DefaultMargin
        {
            get { return new Padding(LANRERIAUserControlDefaultConstants.USER_CONTROL_MARGIN); }
        }

        /// <summary>
        /// this property overrides the visible property from the base control class. This is the
        /// property that is used by LANRERIA to determine if a control is visible by a user or not. This
        /// allows us to set a control visible to false even though it may be displayed in the user
        /// interface.
        /// </summary>
        private bool m_LANRERIAVisibility = true;
        [Browsable(false)]
        [DefaultValue(true)]
        public bool LANRERIAVisibility
        {
            get { return m_LANRERIAVisibility; }
            set
            {
                // base.Visible changes only when the value changes, but the label is updated on
                // every set, even when the value is unchanged.
                if (m_LANRERIAVisibility != value)
                {
                    base.Visible = value;
                    m_LANRERIAVisibility = value;
                }

                if (m_ControlLabel != null)
                {
                    m_ControlLabel.LANRERIAVisibility = value;
                }
            }
        }

        /// <summary>
        /// the label control for this component so that when this property is visible is set the
        /// label is also set properly.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public LANRERIALabel ControlLabel
        {
            get { return m_ControlLabel; }
            set
            {
                m_ControlLabel = value;
                // Assigning the property to itself pushes the current visibility onto the newly
                // attached label.
                this.LANRERIAVisibility = this.LANRERIAVisibility;
            }
        }

        /// <summary>
        /// allows you to use the last control leave event on a control by stopping the issuance of the
        /// tab key. useful when the system uses the enter key to move to another control, and the tab
        /// key is used internally to pass its process off to another control.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool SupressSendTabKey { get; set; }

        /// <summary>
        /// use this property to help id your controls that are dropped into win/web/wap pages. these id's are
        /// then used to generate the layout id's from the definition file.
        /// </summary>
        [Browsable(false)]
        [DefaultValue("")]
        public string ControlUniqueName { get; set; }

        /// <summary>
        /// this property identifies the controls by its data type
        /// </summary>
        [Browsable(true)]
        [DefaultValue(LANRERIADataType.ABC)]
        public LANRERIADataType DataType { get; set; }

        #endregion properties

        #region methods

        private void ConfigureComponent()
        {
            // Runs in the constructor. ControlLabel is null at that point, so no label is touched.
            this.LANRERIAVisibility = true;
            this.ControlLabel = null;
            this.SupressSendTabKey = false;
            this.ControlUniqueName = "";
            this.DataType = LANRERIADataType.ABC;
        }
        #endregion methods
        /// <summary>
        /// Only forwards to the base; nothing extra is released here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
