/*
 * Dialog that shows a label's current text read-only and asks for replacement text, with For All
 * UI and For All User check boxes. OK with non-blank text stores the text and both check states in
 * the public properties, sets DialogResult.OK and closes. Cancel sets DialogResult.Cancel. The
 * language row is hidden when the form loads. The caller reads NewString, ForAllUI and ForAllUsers
 * after the dialog closes.
 */
namespace JalroNix
{
    using LANRERIASoftUtility;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    public partial class LabelEditForm : LANRERIAForm
    {
        public string NewString { get; private set; }
        public string OldString { get; private set; }

        public bool ForAllUsers { get; private set; }

        public bool ForAllUI { get; private set; }

        /// <summary>
        /// Label must not be null, since its Text is read here. Both flags start false, so Load
        /// shows both boxes unchecked.
        /// </summary>
        public LabelEditForm(LANRERIALabel Label)
        {
            InitializeComponent();

            this.StartPosition = FormStartPosition.CenterScreen;

            ForAllUsers = false;
            ForAllUI = false;
            NewString = string.Empty;
            OldString = Label.Text;

            txtExistingString.Text = Label.Text;
            txtExistingString.Enabled = false;

            m_Label = Label;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void LabelEditForm_Load(object sender, EventArgs e)
        {
            SetControlProperty();

            // Focus goes to the new-text box because the existing-text box is disabled and
            // read-only.
            txtNewString.Select();
            txtNewString.Focus();
        }

        private void SetControlProperty()
        {
            this.StartPosition = FormStartPosition.CenterScreen;
            txtExistingString.ReadOnly = true;

            chkForAllUI.Checked = ForAllUI;
            chkForAllUser.Checked = ForAllUsers;

            lblLanguage.LANRERIAVisibility = false;
            cmbLanguage.LANRERIAVisibility = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only text keeps the dialog open with a message and leaves
            // NewString and both flags as they were.
            if (!string.IsNullOrWhiteSpace(txtNewString.Text))
            {
                NewString = txtNewString.Text;
                ForAllUI = chkForAllUI.Checked;
                ForAllUsers = chkForAllUser.Checked;

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                LANRERIAMessageBox.Show("Enter New String");
                txtNewString.Focus();
            }
        }
    }
}
