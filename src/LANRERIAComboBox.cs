/*
 * Wraps the DevExpress combo box with zero padding and margin, and adds a linked label whose
 * visibility follows the box, plus a tab flag, a unique name and a data type. The constructor sets
 * each of these through its property.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LANRERIASoftUtility;

namespace JalroNix
{
    /// <summary>
    /// Combo box within JalroNix
    /// </summary>
    [ToolboxBitmap(typeof(ComboBoxEdit))]
    public class LANRERIAComboBox : ComboBoxEdit, IFCAUserControl
    {
        #region "FIELD"
        private LANRERIALabel m_ControlLabel;
        /// <summary>
        /// Holds the state last asked for, apart from Visible, which reads false whenever a parent
        /// is hidden.
        /// </summary>
        private bool m_LANRERIAVisibility = true;
        #endregion

        #region "CONSTRUCTOR"
        public LANRERIAComboBox()
        {
            ConfigureComponent();
        }
        #endregion

        #region "PROPERTY"
        protected override Padding DefaultPadding => new Padding(0);

        protected override Padding DefaultMargin => new Padding(0);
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
                // Visible is set only on a change, but the label below is updated every time, so a
                // label linked later catches up.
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
        /// This property is to set visibility of the LANRERIAControl that is attach to this label.
        /// </summary>
        [Browsable(false), DefaultValue(null)]
        public LANRERIALabel ControlLabel
        {
            get => m_ControlLabel;
            set
            {
                m_ControlLabel = value;
                // Assigning the property to itself re-runs its setter, which pushes the current
                // visibility onto the new label. A null label is skipped there.
                LANRERIAVisibility = LANRERIAVisibility;
            }
        }

        [Browsable(false), DefaultValue(false)]
        public bool SupressSendTabKey { get; set; }

        [Browsable(false), DefaultValue("")]
        public string ControlUniqueName { get; set; }

        [Browsable(true), DefaultValue(LANRERIADataType.None)]
        public LANRERIADataType DataType { get; set; }
        #endregion

        #region "METHOD"
        private void ConfigureComponent()
        {
            // The field already holds true, so no visibility changes here. With no label yet,
            // nothing else is touched.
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
