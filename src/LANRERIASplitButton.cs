/*
 * Wraps the DevExpress drop-down button so that its drop-down is a popup menu created at
 * construction and filled at run time through AddNewButton, with each call appending one clickable
 * item. The constructor runs ConfigureComponent, which creates the menu and then resets the shared
 * LANRERIA properties to their declared defaults. LANRERIAVisibility and ControlLabel share state:
 * the stored visibility flag drives both the button's Visible and the linked label's own
 * visibility, and linking a label copies the current flag onto it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using LANRERIASoftUtility;

namespace JalroNix
{
    /// <summary>
    /// The Split button in LANRERIA modules
    /// </summary>
    [ToolboxBitmap(typeof(DevExpress.XtraEditors.DropDownButton))]
    public class LANRERIASplitButton : DevExpress.XtraEditors.DropDownButton, IFCAUserControl
    {
        #region Initialisation

        /// <summary>
        /// Constructor
        /// </summary>
        public LANRERIASplitButton()
        {
            ConfigureComponent();
        }

        /// <summary>
        /// Fix DevExpress bug
        /// </summary>
        protected override Padding DefaultPadding
        {
            // Zero padding and zero margin become the defaults, so a new button sits flush in its
            // layout cell and the designer writes these properties out only when they are set to
            // something else.
            get { return new Padding(0); }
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
            // Creating the popup here is what lets AddNewButton cast DropDownControl; if other
            // code later replaces DropDownControl with a control that is not a DXPopupMenu,
            // AddNewButton returns without adding anything.
            DropDownControl = new DevExpress.Utils.Menu.DXPopupMenu();
            ((DevExpress.Utils.Menu.DXPopupMenu)DropDownControl).MenuViewType = DevExpress.Utils.Menu.MenuViewType.Menu;

            //Properties
            LANRERIAVisibility = true;
            // The field already holds true, so the assignment above leaves Visible alone; setting
            // the label to null only stores null, because the setter then finds no label to
            // update.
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
        /// Visible is written only when the requested value differs from the stored flag, while a
        /// linked label is updated on every assignment, even an unchanged one. The flag is not read
        /// back from Visible, so changing Visible directly leaves the two out of step.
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
                // Reassigning the current value does not touch Visible, since it is unchanged, but
                // copies the flag onto the newly linked label so it shows or hides with this
                // button.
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

        #region Methods

        /// <summary>
        /// Add new blank button
        /// </summary>
        /// <param name="strButton"></param>
        /// <param name="evntHandler"></param>
        ///<param name="tag"></param>
        public void AddNewButton(string strButton, EventHandler evntHandler, object tag)
        {
            DXPopupMenu dropdown = this.DropDownControl as DevExpress.Utils.Menu.DXPopupMenu;
            if (dropdown == null)
            {
                return;
            }
            // DXMenuItem takes the caption and the click handler, and the tag is kept on the
            // item's Tag; items are appended in call order and nothing here rejects a duplicate
            // caption.
            DevExpress.Utils.Menu.DXMenuItem btnNew = new DevExpress.Utils.Menu.DXMenuItem(strButton, evntHandler);
            btnNew.Tag = tag;
            dropdown.Items.Add(btnNew);
        }

        #endregion
    }
}
