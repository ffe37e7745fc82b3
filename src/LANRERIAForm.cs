/*
 * Base form that applies the shared control font and double buffering, and enables DevExpress form
 * skins at run time. On its first activation it adopts the DevExpress default font and, for
 * non-MDI forms, derives a scroll minimum from its size. Dialog forms registered through
 * AddDialogToDispose are closed and disposed together with this form, or earlier if
 * DisposeAssociatedDialogForms is called directly.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.Skins;
namespace JalroNix
{
    public class LANRERIAForm : XtraForm
    {
        /// <summary>
        /// Guards the Activated handler so that its setup runs only on the first activation.
        /// </summary>
        private bool m_bIsActivatedOnce = false;
        private System.ComponentModel.IContainer components;
        List<LANRERIAForm> m_DialogsToDispose = new List<LANRERIAForm>();

        public LANRERIAForm()
        {
            InitializeComponent();
            ConfigureComponent();
        }

        private void ConfigureComponent()
        {
            this.Font = LANRERIAUserControlDefaultConstants.CONTROLFONT;
            this.DoubleBuffered = true;
            // In the designer only the static DevExpress default font is set; skins are enabled
            // only outside the designer.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                DevExpress.Utils.AppearanceObject.DefaultFont = LANRERIAUserControlDefaultConstants.CONTROLFONT;
            }
            else
            {
                DevExpress.Skins.SkinManager.EnableFormSkins();
                DevExpress.Skins.SkinManager.EnableMdiFormSkins();
            }
        }

        /// <summary>
        /// Wired to Activated in InitializeComponent.
        /// </summary>
        private void LANRERIAForm_Activated(object sender, EventArgs e)
        {
            if (m_bIsActivatedOnce == false)
            {
                m_bIsActivatedOnce = true;
                this.Font = DevExpress.Utils.AppearanceObject.DefaultFont;
                if (! this.IsMdiContainer)
                {
                    // Scrolling starts once the form shrinks below its first-activation size minus
                    // 40 by 90 pixels; e.g. a 300x300 form gets a 260x210 minimum.
                    this.AutoScrollMinSize = new Size(this.Size.Width - 40, this.Size.Height - 90);
                }
            }
        }

        public void AddDialogToDispose(LANRERIAForm dialogFormToDispose)
        {
            if (dialogFormToDispose == null)
            {
                return;
            }

            // Duplicates are ignored, so each dialog is disposed only once.
            if (m_DialogsToDispose.Contains(dialogFormToDispose))
            {
                return;
            }
            m_DialogsToDispose.Add(dialogFormToDispose);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Runs whatever the disposing flag is, after the designer components.
            DisposeAssociatedDialogForms();
            base.Dispose(disposing);
        }

        public void DisposeAssociatedDialogForms()
        {
            foreach (LANRERIAForm dlgForm in m_DialogsToDispose)
            {
                // Dialogs that are already disposed or being disposed are skipped; the list is
                // then cleared, so a second call does nothing.
                if (dlgForm != null && ! dlgForm.IsDisposed && ! dlgForm.Disposing)
                {
                    dlgForm.Close();
                    dlgForm.Dispose();
                }
            }
            m_DialogsToDispose.Clear();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode =  System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new Size(284, 262);
            this.Name = "LANRERIAForm";
            this.Text = "LANRERIAForm";
            this.Activated += LANRERIAForm_Activated;
            this.ResumeLayout(false);
        }
    }
}
