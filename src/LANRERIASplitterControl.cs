/*
 * Wraps the DevExpress split container so it is double-buffered, starts with the container padding
 * from LANRERIAUserControlDefaultConstants and carries the shared LANRERIA properties. The
 * constructor runs ConfigureComponent, which applies that padding and then resets
 * LANRERIAVisibility, ControlLabel and the other properties to their declared defaults. The
 * visibility flag and the linked label share state: setting the flag drives Visible and the label,
 * and linking a label copies the current flag onto it.
 */
using DevExpress.XtraEditors;
using LANRERIASoftUtility;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalroNix
{
    /// <summary>
    /// The LANRERIA Splitter control
    /// </summary>
    [ToolboxBitmap(typeof(DevExpress.XtraEditors.SplitContainerControl))]
    public class LANRERIASplitterControl : SplitContainerControl, IFCAUserControl
    {
        #region Initialisation

        /// <summary>
        /// Constructor
        /// </summary>
        public LANRERIASplitterControl()
        {
            ConfigureComponent();
        }

        /// <summary>
        /// Fix DevExpress bug
        /// </summary>
        protected override Padding DefaultPadding
        {
            // Returning the container constant makes it the default the designer compares against,
            // so only a different padding is written to designer code; the margin default stays
            // zero.
            get { return new Padding(LANRERIAUserControlDefaultConstants.CONTAINER_PADDING); }
        }

        /// <summary>
        /// Fix DevExpress bug
        /// </summary>
        protected override Padding DefaultMargin
        {
            get { return new Padding(0); }
        }

        /// <summary>
        /// Configure the component
        /// </summary>
        private void ConfigureComponent()
        {


            //Properties
            this.DoubleBuffered = true;
            // Assigning the override's value here gives each new instance that padding directly
            // instead of leaving it to the base control's own initial value.
            this.Padding = DefaultPadding;
            LANRERIAVisibility = true;
            ControlLabel = null;
            SupressSendTabKey = false;
            ControlUniqueName = "";
            DataType = LANRERIADataType.NoDataType;
        }

        /// <summary>
        /// Dispose event handling
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #endregion

        #region Properties

        /// <summary>
        /// LANRERIAVisibility
        /// </summary>
        private bool m_LANRERIAVisibility = true;

        /// <summary>
        /// Visible changes only when the requested value differs from the stored flag; the linked
        /// label, if any, receives the value on every assignment, even an unchanged one.
        /// </summary>
        [BrowsableAttribute(false)]
        [DefaultValue(true)]
        public bool LANRERIAVisibility
        {
            get { return m_LANRERIAVisibility; }
            set
            {
                //Change if changing
                if (m_LANRERIAVisibility != value)
                {
                    this.Visible = value;
                    m_LANRERIAVisibility = value;
                }

                //Label
                if (m_ControlLabel != null)
                {
                    m_ControlLabel.LANRERIAVisibility = value;
                }
            }
        }

        /// <summary>
        /// The linked label
        /// </summary>
        private LANRERIALabel m_ControlLabel;

        [BrowsableAttribute(false)]
        [DefaultValue(null)]
        public LANRERIALabel ControlLabel
        {
            get { return m_ControlLabel; }
            set
            {
                m_ControlLabel = value;
                // Re-sets the unchanged flag, which leaves Visible as it is but makes the new
                // label match this control's visibility.
                LANRERIAVisibility = LANRERIAVisibility;
            }
        }

        /// <summary>
        /// Suppress typical sending tab
        /// </summary>
        [BrowsableAttribute(false)]
        [DefaultValue(false)]
        public bool SupressSendTabKey
        {
            get;
            set;
        }

        /// <summary>
        /// Control Name
        /// </summary>
        [BrowsableAttribute(false)]
        [DefaultValue("")]
        public string ControlUniqueName
        {
            get;
            set;
        }

        /// <summary>
        /// DataType
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValue(LANRERIADataType.NoDataType)]
        public LANRERIADataType DataType
        {
            get;
            set;
        }

        #endregion
    }
}
