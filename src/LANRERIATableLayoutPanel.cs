/*
 * Wraps TableLayoutPanel with zero padding and margin, double buffering and the shared LANRERIA
 * properties, and adds two passes that collapse empty parts of the grid. RemoveBlankRow walks
 * every row and sets a row's height to zero when no cell holds a control whose LANRERIAVisibility
 * is true, restoring a fixed height for a collapsed row that has one again. RemoveBlankColumn does
 * the same for column widths, optionally over only the first rows and skipping excluded columns,
 * but never widens a column back. Both rely on each placed control implementing IFCAUserControl.
 */
using LANRERIASoftUtility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalroNix
{
    /// <summary>
    /// The Table Layout control in LANRERIA modules
    /// </summary>
    [ToolboxBitmap(typeof(TableLayoutPanel))]
    public class LANRERIATableLayoutPanel : TableLayoutPanel, IFCAUserControl
    {
        #region Initialisation

        /// <summary>
        /// Constructor
        /// </summary>
        public LANRERIATableLayoutPanel()
        {
            ConfigureComponent();
        }

        /// <summary>
        /// Default padding
        /// </summary>
        protected override Padding DefaultPadding
        {
            get { return new Padding(0); }
        }

        /// <summary>
        /// Default margin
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
            LANRERIAVisibility = true;
            ControlLabel = null;
            SupressSendTabKey = false;
            ControlUniqueName = "";
            DataType = LANRERIADataType.NoDataType;

            // At design time the method stops here, so the designer keeps the panel's TabStop
            // default; only at run time is the panel taken out of the tab order.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            //We set Tab Stop to false
            this.TabStop = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// LANRERIAVisibility
        /// </summary>
        private bool m_LANRERIAVisibility = true;

        /// <summary>
        /// Visible is set only when the value differs from the stored flag, while the linked label
        /// gets the value on every assignment. RemoveBlankRow and RemoveBlankColumn read this flag
        /// on child controls, not their Visible property.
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
                // Re-sets the current flag so the newly linked label matches; Visible is untouched
                // because the value has not changed.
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
        /// Remove blank rows
        /// </summary>
        public void RemoveBlankRow()
        {
            bool bIsAnyControl = false;

            // Layout is suspended so that changing many row heights is laid out once, at
            // ResumeLayout.
            this.SuspendLayout();
            // RowStyles needs an entry for every row counted by RowCount, and every control in the
            // grid must implement IFCAUserControl, or the indexer or the cast throws.
            for (int i = 0; i < this.RowCount; i++)
            {
                bIsAnyControl = false;
                for (int j = 0; j < this.ColumnCount; j++)
                {
                    Control thisControl = this.GetControlFromPosition(j, i);
                    if (thisControl != null && ((IFCAUserControl)thisControl).LANRERIAVisibility)
                    {
                        bIsAnyControl = true;
                        // The first visible control decides the row: a nonzero height is kept as
                        // is, while a height of 0, such as one set by an earlier pass, is restored
                        // to 0x15 so a row that regained a visible control shows again.
                        if (this.RowStyles[i].Height != 0)
                        {
                            break;
                        }

                        this.RowStyles[i].Height = 0x15;
                        break;
                    }
                }
                // Example: a row whose only control has LANRERIAVisibility false leaves the flag
                // false and is collapsed to height 0; a row with no controls at all is collapsed
                // the same way.
                if (!bIsAnyControl)
                {
                    this.RowStyles[i].Height = 0;
                }
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Remove blank columns
        /// </summary>
        /// <param name="UptoRow"></param>
        /// <param name="ExcludeColumns"></param>
        public void RemoveBlankColumn(Int32 UptoRow = 0, List<int> ExcludeColumns = null)
        {
            bool bIsAnyControl = false;

            // Zero, a negative value or anything above RowCount means every row is checked. With
            // RowCount 5, UptoRow 3 checks rows 0 to 2, while 0 or 9 checks all 5.
            if (UptoRow <= 0 || UptoRow > this.RowCount)
            {
                UptoRow = this.RowCount;
            }
            for (int i = 0; i < this.ColumnCount; i++)
            {
                // Excluded column indexes keep their width whatever they hold; a null list
                // excludes nothing.
                if (ExcludeColumns == null || !ExcludeColumns.Contains(i))
                {
                    bIsAnyControl = false;
                    // Only rows below UptoRow count, so a column whose sole visible control sits
                    // at or beyond that row is still collapsed; ColumnStyles needs an entry for
                    // each column that gets collapsed.
                    for (int j = 0; j < UptoRow; j++)
                    {
                        Control thisControl = this.GetControlFromPosition(i, j);
                        if (thisControl != null && ((IFCAUserControl)thisControl).LANRERIAVisibility)
                        {
                            bIsAnyControl = true;
                            break;
                        }
                    }
                    // Unlike RemoveBlankRow, nothing here restores a column's width, so a column
                    // set to 0 stays at 0 on later calls even after it regains a visible control.
                    if (!bIsAnyControl)
                    {
                        this.ColumnStyles[i].Width = 0;
                    }
                }
            }
        }
        #endregion
    }
}
