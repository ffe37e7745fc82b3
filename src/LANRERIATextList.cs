using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANRERIASoftUtility;

namespace JalroNix
{
    /// <summary>
    /// Text box for a value chosen from a list. Unless its mode is NoValidate, it refuses to be left
    /// empty when a value is required.
    /// </summary>
    [ToolboxBitmap(typeof(DevExpress.XtraEditors.TextEdit))]
    public class LANRERIATextList : LANRERIATextBox
    {
        #region Enum

        /// <summary>
        /// Validate : the list checks its value when it is validated.
        /// NoValidate : the list accepts any value.
        /// </summary>
        public enum LANRERIATextListMode
        {
            Validate,
            NoValidate
        }

        #endregion

        #region Properties

        /// <summary>
        /// Whether the list is checked when validated
        /// </summary>
        [DefaultValue(LANRERIATextListMode.Validate)]
        public LANRERIATextListMode TextListMode { get; set; }

        /// <summary>
        /// True while the list is being called by the program; the detail dialog holding it stays open
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool IsForceCall { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Checks the value of the list
        /// </summary>
        /// <param name="showMessage">Whether a refused value is told to the user</param>
        /// <returns>True when the value is accepted</returns>
        public bool ValidateControl(bool showMessage)
        {
            if (TextListMode == LANRERIATextListMode.NoValidate || IsNullAllow || !string.IsNullOrWhiteSpace(Text))
            {
                return true;
            }
            if (showMessage)
            {
                string content = ControlLabel != null ? ControlLabel.Text : string.Empty;
                LANRERIAMessageBox.Show(string.Format(LANRERIAResourceUtility.GetStringValue("None", "MsgInvalidInput", StringType.Message.ToString()), content),
                    LANRERIAResourceUtility.GetStringValue("None", "Error", StringType.Caption.ToString()), MessageBoxButtons.OK);
            }
            return false;
        }

        #endregion
    }
}
