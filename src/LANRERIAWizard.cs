using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using LANRERIASoftUtility;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraWizard;

namespace JalroNix
{
    /// <summary>
    /// this class displays a wizard to the user.
    /// </summary>
    [ToolboxBitmap(typeof(WizardControl))]
    public class LANRERIAWizard : WizardControl, IFCAUserControl
    {
        #region members

        /// <summary>
        /// the label control embedded in the LANRERIA control.
        /// </summary>
        private LANRERIALabel m_ControlLabel = null;

        #endregion members
        #region constructor

        public LANRERIAWizard()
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
                // base.Visible changes only when the value changes; the label follows on every
                // set, even an unchanged one.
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
            // Called from the constructor, when no label is attached yet.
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


    #region constants
    /// <summary>
    /// The const values are copied into every assembly that uses them, so changing one needs those
    /// assemblies rebuilt. The static fields are shared and writable. A change to CONTROLFONT, the
    /// colors, SetupVariables or CurrencyNumberInfo is seen by every control that reads them
    /// afterwards. Controls taking USER_CONTROL_PADDING and USER_CONTROL_MARGIN get 0 on all four
    /// sides.
    /// </summary>
    public static class LANRERIAUserControlDefaultConstants
    {
        /// <summary>
        /// allows a control to have some space when embedded in a layout manager or table layout
        /// panel without providing padding to the layout manager or table layout panel
        /// </summary>
        public const int MARGIN = 0;

        /// <summary>
        /// allows a control to have some space when embedded in a layout manager or table layout
        /// panel without providing padding to the layout manager or table layout panel
        /// </summary>
        public const int PADDING = 0;

        /// <summary>
        /// sets the padding for a container layout manager or panel control
        /// </summary>
        public const int CONTAINER_PADDING = 4;
        
        /// <summary>
        /// sets the margin for a container control or panel
        /// </summary>
        public const int CONTAINER_MARGIN = 0;

        /// <summary>
        /// sets the user control, our version of a complex control's margin
        /// </summary>
        public const int USER_CONTROL_PADDING = 0;

        /// <summary>
        /// sets the user control, our version of a complex control's margin
        /// </summary>
        public const int USER_CONTROL_MARGIN = 0;

        /// <summary>
        /// this should be the global padding for the the table layout panels
        /// </summary>
        public const int TABLE_LAYOUT_PADDING = 0;

        /// <summary>
        /// the default margin for the buttons
        /// </summary>
        public const int BUTTON_MARGIN = 1;

        /// <summary>
        /// sets the default font for the controls.
        /// </summary>
        public static Font CONTROLFONT = new Font("Segoe UI", 8.25F);

        /// <summary>
        /// sets the background color for a textbox control when it receives the focus
        /// </summary>
        public static Color TEXT_TYPE_WITH_FOCUS_BACK_COLOR = Color.Aqua;

        /// <summary>
        /// sets the background color of a text box control when it does not have the focus
        /// </summary>
        public static Color TEXT_TYPE_NO_FOCUS_BACK_COLOR = Color.White;

        /// <summary>
        /// this is the string name of the field we add when we have an unbound column in the grid.
        /// </summary>
        public const string LANRERIA_GRID_BAND = "LANRERIAGridBand";

        /// <summary>
        /// since it appears we can't use the same field name for visible and unbound fields, when
        /// we add the unbound fields we need to append the "Actual" string to the field name.
        /// </summary>
        public const string LANRERIA_UNBOUND_COLUMN_SUFFIX = "Actual";

        /// <summary>
        /// when we add an unbound image column to an lanreria grid control, this is the default height
        /// </summary>
        public const int GRID_IMG_COL_DEFAULT_HEIGHT = 60;

        /// <summary>
        /// when we define an unbound column in an lanreria grid control what it gets defined for its
        /// default width
        /// </summary>
        public const int GRID_IMG_COL_DEFAULT_WIDTH = 60;

        /// <summary>
        /// banned characters for text input in any of the controls
        /// </summary>
        public static char[] BARRED_INPUT_CHARATERS = { (char)39 };

        /// <summary>
        /// this variable stores the setup variables for the LANRERIA User controls
        /// </summary>
        public static LANRERIASetupVariables SetupVariables = new LANRERIASetupVariables();

        /// <summary>
        /// this variable stores the number information for the currency
        /// </summary>
        public static LANRERIACurrencyNumberInfo CurrencyNumberInfo = new LANRERIACurrencyNumberInfo();
    }
    #endregion constants
}
