using System;
using System.Windows.Forms;
using LANRERIASoftUtility;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using System.ComponentModel;
using DevExpress.XtraEditors.DXErrorProvider;

namespace JalroNix
{
	/// <summary>
	/// A base user control class that contains the basic functions for an LANRERIA user control. In general,
	/// any LANRERIA user (not system) control will inherit from this class. Exceptions would be the class
	/// LANRERIAGridEx which is designed as an overlay on top of this class and LANRERIAWaitingBar.
	/// </summary>
    public class LANRERIAUserControl : XtraUserControl, IFCAUserControl
    {
        /// <summary>
        /// this member variable is the last controls in the detail window, and the one that is used to
        /// determine when the detail window is automatically closed.
        /// </summary>
        private Control m_LastControl = null;
        /// <summary>
        /// this member variable is the object that we use to display the detail for a textbox, grid,
        /// etc.
        /// </summary>
        private LANRERIAForm m_DialogForm = null;

        /// <summary>
        /// constructor
        /// </summary>
        public LANRERIAUserControl()
		{
            // Resets every property to its default. LastControl = null does nothing on a fresh
            // instance, because its setter returns early when the value is unchanged.
            this.ConfigureControl();
		}

        #region Properties
        /// <summary>
        /// Padding and margin defaults come from the shared constants, both 0, so all LANRERIA
        /// controls line up alike in layouts.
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
        /// this property allows you to get the form that is displayed when the textbox is in detail
        /// mode.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public LANRERIAForm DialogForm
        {
            // Reading this property creates the detail form on first use and moves this control
            // into it, since Controls.Add takes the control away from any earlier parent. Handlers
            // are attached only here, so each is attached once per form. KeyPreview lets the form
            // see Escape and Enter before the focused child does.
            get
            {
                if (m_DialogForm == null)
                {
                    m_DialogForm = new LANRERIAForm();
                    m_DialogForm.ControlBox = false;
                    m_DialogForm.FormBorderStyle = FormBorderStyle.None;
                    m_DialogForm.Controls.Add(this);
                    m_DialogForm.StartPosition = FormStartPosition.Manual;
                    m_DialogForm.KeyPreview = true;
                    m_DialogForm.KeyPress += new KeyPressEventHandler(DialogForm_KeyPress);
                    m_DialogForm.KeyDown += new KeyEventHandler(DialogForm_KeyDown);
                    m_DialogForm.Shown += DialogForm_Shown;
                }
                return m_DialogForm;
            }
        }

        /// <summary>
        /// Focus goes to FirstControl each time the form is shown. When it is null, the form keeps
        /// its default focus.
        /// </summary>
        private void DialogForm_Shown(object sender, EventArgs e)
        {
            if (FirstControl != null)
            {
                FirstControl.Focus();
            }
        }

        /// <summary>
        /// Enter on the last control sets that control's SupressSendTabKey, so the key closes the
        /// detail form instead of tabbing on. Any one of three matches counts: the basic control
        /// inside this composite, the active control, or the sender. HideDialog clears the flag
        /// again.
        /// </summary>
        void DialogForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (LANRERIAUserControlUtility.GetLANRERIABasicTypeControlInCompositeControl(this) == LastControl ||
                    this.ActiveControl == LastControl || sender == LastControl)
                {
                    // Only last controls implementing IFCAUserControl carry the flag; other
                    // controls are left as they are.
                    IFCAUserControl baseType = LastControl as IFCAUserControl;
                    if (baseType != null)
                    {
                        baseType.SupressSendTabKey = true;
                    }
                }
            }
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
                // base.Visible is written only when the stored value changes. Setting the same
                // value again does not reassert base.Visible if it was changed directly.
                if (m_LANRERIAVisibility != value)
                {
                    base.Visible = value;
                    m_LANRERIAVisibility = value;
                }
            }
        }

        /// <summary>
        /// if the user control has an associated label control then you can set it here.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public LANRERIALabel ControlLabel { get; set; }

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

        /// <summary>
        /// this is the control that should receive the last control leave event when used in
        /// with the DialogForm property.
        /// </summary>
        private Control m_FirstControl = null;
        [Browsable(false)]
        [DefaultValue(null)]
        public Control LastControl
        {
            get { return m_LastControl; }
            // Returning early on an unchanged value keeps the handlers from being attached twice.
            // Handlers come off the old control before going on the new one, so a replaced control
            // no longer closes the form. The first non-null LastControl also becomes FirstControl
            // if none was set.
            set
            {
                if (value == m_LastControl)
                {
                    return;
                }

                if (m_LastControl != null)
                {
                    // Removing with a new delegate works because delegates compare equal by target
                    // and method.
                    m_LastControl.Leave -= new EventHandler(LastControl_Leave);
                    m_LastControl.KeyDown -= LastControl_KeyDown;
                }
                m_LastControl = value;
                this.SetFirstControlIfNull(value);

                if (m_LastControl != null)
                {
                    m_LastControl.Leave += new EventHandler(LastControl_Leave);
                    m_LastControl.KeyDown += LastControl_KeyDown;
                }
            }
        }

        /// <summary>
        /// set the first control as well so the custom form can set the focus properly.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public virtual Control FirstControl
        {
            get { return m_FirstControl; }
            set { m_FirstControl = value; }
        }

        /// <summary>
        /// the input for this control should be validated before leaving the window.
        /// </summary>
        private bool m_ValidateInput = false;
        [Browsable(false)]
        [DefaultValue(false)]
        public bool ValidateInput
        {
            get { return m_ValidateInput; }
            set { m_ValidateInput = value; }
        }

        #endregion

        #region methods

        private void ConfigureControl()
        {            
            this.LANRERIAVisibility = true;
            this.ControlLabel = null;
            this.SupressSendTabKey = false;
            this.ControlUniqueName = "";
            this.LastControl = null;
            this.ValidateInput = false;
            this.DataType = LANRERIADataType.ABC;
        }

        /// <summary>
        /// this method is used to show the detail form, should you wish to set the position of the
        /// detail form manually, use the show dialog method instead.
        /// </summary>
        /// <param name="ctrlForRelativePosition"></param>
        /// <param name="mdiForm"></param>
        public void ShowAsDialog(Control ctrlForRelativePosition, LANRERIAForm mdiForm, LANRERIAForm disposingForm)
        {
            // Touching DialogForm here creates the form if needed. Nothing is shown while the form
            // is already visible or being torn down, or while disposingForm is disposing or
            // disposed.
            if (DialogForm.Visible || DialogForm.Disposing || DialogForm.IsDisposed)
            {
                return;
            }

            if (disposingForm != null)
            {
                if (disposingForm.Disposing || disposingForm.IsDisposed)
                {
                    return;
                }
            }

            // The borderless form is sized to this control, which is its content.
            DialogForm.Size = this.Size;

            // Without a reference control the form is centred on the screen. Otherwise
            // FCAUIUtility.SetPositionForDetailControl positions it from that control and mdiForm.
            if (ctrlForRelativePosition != null)
            {
                FCAUIUtility.SetPositionForDetailControl(ctrlForRelativePosition, DialogForm, mdiForm, false, 0, true);
            }
            else
            {
                DialogForm.StartPosition = FormStartPosition.CenterScreen;
            }
            // A form that is an MDI child cannot be shown with ShowDialog, so any MDI parent is
            // cleared first.
            DialogForm.MdiParent = null;
            
            // A form still flagged Modal is only made visible again. Otherwise ShowDialog blocks
            // here, with mdiForm as owner, until the form is hidden or closed.
            if (DialogForm.Modal)
            {
                DialogForm.Visible = true;
            }
            else
            {
                DialogForm.ShowDialog(mdiForm);
            }

            // Registration happens after the dialog returns and on every call, so the same form
            // can be passed to AddDialogToDispose more than once.
            if (disposingForm != null)
            {
                disposingForm.AddDialogToDispose(DialogForm);
            }

        }

        /// <summary>
        /// Escape asks HideDialog to close the form. The key is marked handled even when validation
        /// keeps the form open.
        /// </summary>
        private void DialogForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.DialogForm != null && e.KeyChar == (char)Keys.Escape)
            {
                this.HideDialog();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns true when the form ends up hidden or was already hidden. Returns false when
        /// ValidateControl rejects the input and the form stays open. The last control's
        /// SupressSendTabKey is reset first, on every path.
        /// </summary>
        public bool HideDialog()
        {
            //restore send tab key
            IFCAUserControl baseType = LastControl as IFCAUserControl;

            if (baseType != null)
            {
                baseType.SupressSendTabKey = false;
            }

            if (!this.DialogForm.Visible)
            {
                return true;
            }

            if (this.ValidateInput)
            {
                if (!this.ValidateControl())
                {//the validation on the controls was bad, don't hide the detail window
                    return false;
                }
            }

            DialogForm.Visible = false;

            // Clearing the active control drops the remembered focus, so the next Shown starts
            // again from FirstControl.
            DialogForm.ActiveControl = null;
            return true;
        }

        /// <summary>
        /// Uses the field so that a Leave never creates the form. The form is hidden only when it
        /// has no active control. It is not hidden while a LANRERIATextList last control has
        /// IsForceCall set.
        /// </summary>
        private void LastControl_Leave(object sender, EventArgs e)
        {
            if (m_DialogForm == null)
            {
                return;
            }

            if (sender == LastControl && DialogForm.ActiveControl == null)
            {
                LANRERIATextList cmbTextList = LastControl as LANRERIATextList;

                if (cmbTextList != null)
                {
                    if (cmbTextList.IsForceCall)
                    {
                        return;
                    }
                }
 
                HideDialog();
            }

        }

        /// <summary>
        /// Enter on the last control closes the form. A LANRERIATextList that fails
        /// ValidateControl(true), or has IsForceCall set, swallows the key and leaves the form
        /// open. Otherwise the key is marked handled only when HideDialog actually hid the form.
        /// </summary>
        private void LastControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (m_DialogForm == null)
            {
                return;
            }
            Control ctl = sender as Control;
            
            if (e.KeyCode == Keys.Return && (ctl == LastControl))
            {
                LANRERIATextList list = LastControl as LANRERIATextList;
                if (list != null)
                {
                    if (!list.ValidateControl(true))
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        if (list.IsForceCall)
                        {
                            e.Handled = true;
                            return;
                        }
                    }
                }

                if (this.HideDialog())
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// The default accepts everything. Override it to keep the detail form open; HideDialog
        /// calls it only when ValidateInput is true.
        /// </summary>
        public virtual bool ValidateControl()
        {
            return true;
        }

        /// <summary>
        /// Keeps an existing FirstControl and fills it in only when it is null.
        /// </summary>
        public void SetFirstControlIfNull(Control ctrlFirstControl)
        {
            if (this.FirstControl == null)
            {
                this.FirstControl = ctrlFirstControl;
            }
        }

        #endregion  
    }
}
