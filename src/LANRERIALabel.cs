/*
 * Label control that carries the shared IFCAUserControl properties plus a string ID, a parent UI
 * ID and a user-defined flag. Double-clicking it, when allowed, opens LabelEditForm. On OK the new
 * caption is applied and a static event reports the old and new strings, the string ID and the
 * scope choices to its subscribers. Text alignment is exposed as the Windows enum and translated
 * to and from DevExpress alignment. Dispose removes the double-click handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using DevExpress.Utils;
using DevExpress.XtraEditors;
namespace JalroNix
{
    [ToolboxBitmap(typeof(LabelControl))]
    public class LANRERIALabel : LabelControl, IFCAUserControl
    {
        public LANRERIALabel()
            : base()
        {
            ConfigureComponent();
            // Set after ConfigureComponent, so a new label starts as not user-defined, which the
            // double-click check requires before it allows editing.
            IsUserDefined = false;
        }

        private bool m_LANRERIAVisibility = true;
        private LANRERIALabel m_ControlLabel = null;

        /// <summary>
        /// Static, so one subscriber list serves every label instance, and the class keeps its
        /// handlers referenced until they are removed.
        /// </summary>
        public static event EditLabelString EditLabelStringGlobalEvent;
        public delegate void EditLabelString(Object sender, LabelEditEvent e);
        /// <summary>
        /// Payload of the global edit event; ForAllUsers and ForAllUI are copied from the choices
        /// made in the dialog.
        /// </summary>
        public class LabelEditEvent : EventArgs
        {
            public bool ForAllUsers;
            public bool ForAllUI;
            public LANRERIAForm ParentForm = null;
            public string OldString = String.Empty;
            public string NewString = String.Empty;
            public string StringID = String.Empty;
        }

        [Browsable(false), DefaultValue(null)]
        public string StringID { get; set; }

        [Browsable(false), DefaultValue(0)]
        public int ParentUIID { get; set; }

        [Browsable(false), DefaultValue(false)]
        public bool IsUserDefined { get; set; }

        protected override Padding DefaultPadding
        {
            get
            {
                return new Padding(0);
            }
        }

        protected override Padding DefaultMargin
        {
            get
            {
                return new Padding(0);
            }
        }

        [DefaultValue(HorizontalAlignment.Left)]
        [Browsable(false)]
        public HorizontalAlignment TextAlignment
        {
            get
            {
                return LANRERIAUserControlUtility.GetWindowsAlignForDevExpressAlign(this.Appearance.TextOptions.HAlignment);
            }
            set
            {
                HorzAlignment horzAlign =
                    LANRERIAUserControlUtility.GetDevXAlignForWindowsAlign(value);

                // Writes only when the mapped alignment differs, so setting the same value leaves
                // the appearance untouched.
                if (horzAlign != this.Appearance.TextOptions.HAlignment)
                {
                    this.Appearance.TextOptions.HAlignment = horzAlign;
                }
            }
        }

        [Browsable(false), DefaultValue(true)]
        public bool LANRERIAVisibility
        {
            get
            {
                return m_LANRERIAVisibility;
            }
            set
            {
                if (m_LANRERIAVisibility != value)
                {
                    this.Visible = value;
                    m_LANRERIAVisibility = value;
                }
                // Chaining to another label's LANRERIAVisibility lets one label drive a further
                // label.
                if (m_ControlLabel != null)
                {
                    m_ControlLabel.LANRERIAVisibility = value;
                }
            }
        }

        [Browsable(false), DefaultValue(null)]
        public LANRERIALabel ControlLabel
        {
            get
            {
                return m_ControlLabel;
            }
            set
            {
                m_ControlLabel = value;
                this.LANRERIAVisibility = this.LANRERIAVisibility;
            }
        }

        [Browsable(false), DefaultValue(false)]
        public bool SupressSendTabKey { get; set; }

        [Browsable(false), DefaultValue("")]
        public string ControlUniqueName { get; set; }

        [Browsable(true), DefaultValue(LANRERIASoftUtility.LANRERIADataType.TextData)]
        public LANRERIASoftUtility.LANRERIADataType DataType { get; set; }

        void LANRERIALabel_DoubleClick(object sender, System.EventArgs e)
        {
            // Editing is refused for blank captions, for user-defined labels and for users who
            // lack the caption-change right in the shared setup settings.
            if (String.IsNullOrWhiteSpace(this.Text) ||
                this.IsUserDefined == true ||
                LANRERIAUserControlDefaultConstants.SetupVariables.UserHaveRighttoChangeLabelCaption == false)
            {
                return;
            }
            Form pForm = this.FindForm();
            // Labels that are on the edit dialog itself, on the main MDI form, or not yet on any
            // form are skipped, with the forms matched by name.
            if (pForm == null || pForm.Name == "LabelEditForm" || pForm.Name == "MainMDIForm")
            {
                return;
            }
            LabelEditForm dialog = new LabelEditForm(this);
            // Text changes only on OK, the event is raised only if it has subscribers, and the
            // dialog is disposed whatever the result.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.Text = dialog.NewString;
                if (EditLabelStringGlobalEvent != null)
                {
                    LabelEditEvent labelEditEvent = new LabelEditEvent();
                    labelEditEvent.OldString = dialog.OldString;
                    labelEditEvent.NewString = dialog.NewString;
                    labelEditEvent.StringID = this.StringID;
                    labelEditEvent.ForAllUsers = dialog.ForAllUsers;
                    labelEditEvent.ForAllUI = dialog.ForAllUI;
                    EditLabelStringGlobalEvent(this, labelEditEvent);
                }
            }
            dialog.Dispose();
        }
        private void ConfigureComponent()
        {
            this.DoubleClick += new System.EventHandler(this.LANRERIALabel_DoubleClick);
            this.LANRERIAVisibility = true;
            this.ControlLabel = null;
            this.SupressSendTabKey = false;
            this.ControlUniqueName = "";
            this.DataType = LANRERIASoftUtility.LANRERIADataType.TextData;
            StringID = null;
            ParentUIID = 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate for the same method and target compares equal, so this removes
                // the handler added in ConfigureComponent.
                this.DoubleClick -= new System.EventHandler(this.LANRERIALabel_DoubleClick);
            }
            base.Dispose(disposing);
        }
    }
}
