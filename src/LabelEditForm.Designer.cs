namespace JalroNix
{
    partial class LabelEditForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lanreriaGroupbox1 = new JalroNix.LANRERIAGroupbox();
            this.lanreriaTableLayoutPanel1 = new JalroNix.LANRERIATableLayoutPanel();
            this.lblExistingString = new JalroNix.LANRERIALabel();
            this.lblNewString = new JalroNix.LANRERIALabel();
            this.lblLanguage = new JalroNix.LANRERIALabel();
            this.chkForAllUI = new JalroNix.LANRERIACheckBox();
            this.chkForAllUser = new JalroNix.LANRERIACheckBox();
            this.txtExistingString = new JalroNix.LANRERIATextBox();
            this.txtNewString = new JalroNix.LANRERIATextBox();
            this.btnCancel = new JalroNix.LANRERIAButton();
            this.btnOK = new JalroNix.LANRERIAButton();
            this.cmbLanguage = new JalroNix.LANRERIAComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.lanreriaGroupbox1)).BeginInit();
            this.lanreriaGroupbox1.SuspendLayout();
            this.lanreriaTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkForAllUI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkForAllUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExistingString.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewString.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLanguage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lanreriaGroupbox1
            // 
            this.lanreriaGroupbox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.lanreriaGroupbox1.Controls.Add(this.lanreriaTableLayoutPanel1);
            this.lanreriaGroupbox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lanreriaGroupbox1.Location = new System.Drawing.Point(0, 0);
            this.lanreriaGroupbox1.Name = "lanreriaGroupbox1";
            this.lanreriaGroupbox1.Size = new System.Drawing.Size(308, 121);
            this.lanreriaGroupbox1.TabIndex = 0;
            // 
            // lanreriaTableLayoutPanel1
            // 
            this.lanreriaTableLayoutPanel1.ColumnCount = 3;
            this.lanreriaTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.lanreriaTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.lanreriaTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.lanreriaTableLayoutPanel1.Controls.Add(this.lblExistingString, 0, 0);
            this.lanreriaTableLayoutPanel1.Controls.Add(this.lblNewString, 0, 1);
            this.lanreriaTableLayoutPanel1.Controls.Add(this.lblLanguage, 0, 2);
            this.lanreriaTableLayoutPanel1.Controls.Add(this.chkForAllUI, 0, 3);
            this.lanreriaTableLayoutPanel1.Controls.Add(this.chkForAllUser, 1, 3);
            this.lanreriaTableLayoutPanel1.Controls.Add(this.txtExistingString, 1, 0);
            this.lanreriaTableLayoutPanel1.Controls.Add(this.txtNewString, 1, 1);
            this.lanreriaTableLayoutPanel1.Controls.Add(this.btnCancel, 2, 4);
            this.lanreriaTableLayoutPanel1.Controls.Add(this.btnOK, 1, 4);
            this.lanreriaTableLayoutPanel1.Controls.Add(this.cmbLanguage, 1, 2);
            this.lanreriaTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lanreriaTableLayoutPanel1.Location = new System.Drawing.Point(6, 6);
            this.lanreriaTableLayoutPanel1.Name = "lanreriaTableLayoutPanel1";
            this.lanreriaTableLayoutPanel1.RowCount = 6;
            this.lanreriaTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.lanreriaTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.lanreriaTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.lanreriaTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.lanreriaTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.lanreriaTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.lanreriaTableLayoutPanel1.Size = new System.Drawing.Size(296, 109);
            this.lanreriaTableLayoutPanel1.TabIndex = 0;
            // 
            // lblExistingString
            // 
            this.lblExistingString.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExistingString.Location = new System.Drawing.Point(0, 0);
            this.lblExistingString.Name = "lblExistingString";
            this.lblExistingString.Size = new System.Drawing.Size(74, 13);
            this.lblExistingString.TabIndex = 0;
            this.lblExistingString.Text = "Existing String";
            // 
            // lblNewString
            // 
            this.lblNewString.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNewString.Location = new System.Drawing.Point(0, 20);
            this.lblNewString.Name = "lblNewString";
            this.lblNewString.Size = new System.Drawing.Size(57, 13);
            this.lblNewString.TabIndex = 1;
            this.lblNewString.Text = "New String";
            // 
            // lblLanguage
            // 
            this.lblLanguage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLanguage.Location = new System.Drawing.Point(0, 40);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(51, 13);
            this.lblLanguage.TabIndex = 2;
            this.lblLanguage.Text = "Language";
            // 
            // chkForAllUI
            // 
            this.chkForAllUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkForAllUI.Location = new System.Drawing.Point(0, 60);
            this.chkForAllUI.Name = "chkForAllUI";
            this.chkForAllUI.Properties.Caption = "For All UI";
            this.chkForAllUI.Size = new System.Drawing.Size(148, 19);
            this.chkForAllUI.TabIndex = 3;
            // 
            // chkForAllUser
            // 
            this.lanreriaTableLayoutPanel1.SetColumnSpan(this.chkForAllUser, 2);
            this.chkForAllUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkForAllUser.Location = new System.Drawing.Point(148, 60);
            this.chkForAllUser.Name = "chkForAllUser";
            this.chkForAllUser.Properties.Caption = "For All User";
            this.chkForAllUser.Size = new System.Drawing.Size(148, 19);
            this.chkForAllUser.TabIndex = 4;
            // 
            // txtExistingString
            // 
            this.lanreriaTableLayoutPanel1.SetColumnSpan(this.txtExistingString, 2);
            this.txtExistingString.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtExistingString.EditValue = "";
            this.txtExistingString.Location = new System.Drawing.Point(148, 0);
            this.txtExistingString.Name = "txtExistingString";
            this.txtExistingString.Properties.Appearance.Options.UseTextOptions = true;
            this.txtExistingString.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtExistingString.Size = new System.Drawing.Size(148, 21);
            this.txtExistingString.TabIndex = 0;
            this.txtExistingString.TabStop = false;
            // 
            // txtNewString
            // 
            this.lanreriaTableLayoutPanel1.SetColumnSpan(this.txtNewString, 2);
            this.txtNewString.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNewString.EditValue = "";
            this.txtNewString.Location = new System.Drawing.Point(148, 20);
            this.txtNewString.Name = "txtNewString";
            this.txtNewString.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNewString.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewString.Size = new System.Drawing.Size(148, 21);
            this.txtNewString.TabIndex = 1;
            this.txtNewString.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.Location = new System.Drawing.Point(223, 81);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOK.Location = new System.Drawing.Point(149, 81);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(72, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cmbLanguage
            // 
            this.lanreriaTableLayoutPanel1.SetColumnSpan(this.cmbLanguage, 2);
            this.cmbLanguage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbLanguage.EditValue = "";
            this.cmbLanguage.Location = new System.Drawing.Point(148, 40);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbLanguage.Size = new System.Drawing.Size(148, 21);
            this.cmbLanguage.TabIndex = 2;
            // 
            // LabelEditForm
            // 
            this.ClientSize = new System.Drawing.Size(308, 121);
            this.Controls.Add(this.lanreriaGroupbox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LabelEditForm";
            this.Text = "LabelEditForm";
            this.Load += new System.EventHandler(this.LabelEditForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lanreriaGroupbox1)).EndInit();
            this.lanreriaGroupbox1.ResumeLayout(false);
            this.lanreriaTableLayoutPanel1.ResumeLayout(false);
            this.lanreriaTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkForAllUI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkForAllUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExistingString.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewString.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLanguage.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private LANRERIAGroupbox lanreriaGroupbox1;
        private LANRERIATableLayoutPanel lanreriaTableLayoutPanel1;
        private LANRERIALabel lblExistingString;
        private LANRERIALabel lblNewString;
        private LANRERIALabel lblLanguage;
        private LANRERIACheckBox chkForAllUI;
        private LANRERIACheckBox chkForAllUser;
        private LANRERIAButton btnOK;
        private LANRERIAButton btnCancel;
        private LANRERIATextBox txtExistingString;
        private LANRERIATextBox txtNewString;
        private LANRERIAComboBox cmbLanguage;
        private LANRERIALabel m_Label;
    }
}
