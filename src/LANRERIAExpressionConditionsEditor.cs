/*
 * Builds a small form that adds one conditional format to a grid view. Initialize must run first:
 * it fills the column list from the view's visible columns and the condition list from the
 * FormatConditionEnum names. OK calls AddCondition, which adds a StyleFormatCondition with the
 * chosen back colour to the view. Cancel closes without adding.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace JalroNix
{
    /// <summary>
    /// Lets the user add a conditional format to the cells of a view: the cells of a column whose
    /// value meets a condition take a back colour.
    /// </summary>
    public class LANRERIAExpressionConditionsEditor : LANRERIAUserControl
    {
        #region Members

        private ColumnView m_View;
        /// <summary>
        /// Parallel to the items of cmbColumn: item i is the caption of m_Columns[i], so the
        /// selected index picks the column.
        /// </summary>
        private List<GridColumn> m_Columns = new List<GridColumn>();
        /// <summary>
        /// Set before InitializeComponent runs, so the colour button starts yellow.
        /// </summary>
        private Color m_ConditionColor = Color.Yellow;

        private LANRERIATableLayoutPanel tlpMain;
        private LANRERIALabel lblColumn;
        private LANRERIALabel lblCondition;
        private LANRERIALabel lblValue;
        private LANRERIALabel lblColor;
        private LANRERIAComboBox cmbColumn;
        private LANRERIAComboBox cmbCondition;
        private LANRERIATextBox txtValue;
        private LANRERIAButton btnColor;
        private LANRERIAButton btnOK;
        private LANRERIAButton btnCancel;

        #endregion

        #region Constructor

        public LANRERIAExpressionConditionsEditor()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fills the editor with the visible columns of the view and the conditions
        /// </summary>
        /// <param name="view">The view the condition is added to</param>
        public void Initialize(ColumnView view)
        {
            m_View = view;
            // Both lists are emptied before the null check, so a later call never leaves old
            // columns behind.
            m_Columns.Clear();
            cmbColumn.Properties.Items.Clear();
            cmbCondition.Properties.Items.Clear();
            if (view == null)
            {
                return;
            }
            foreach (GridColumn col in view.VisibleColumns)
            {
                m_Columns.Add(col);
                // Line breaks in captions become spaces. The text is only shown, because the
                // column is found by index.
                cmbColumn.Properties.Items.Add(col.GetCaption().Replace("\n", " "));
            }
            foreach (string condition in Enum.GetNames(typeof(FormatConditionEnum)))
            {
                cmbCondition.Properties.Items.Add(condition);
            }
            // A view with no visible columns leaves no selection, so AddCondition returns false.
            cmbColumn.SelectedIndex = m_Columns.Count > 0 ? 0 : -1;
            cmbCondition.SelectedIndex = 0;
        }

        /// <summary>
        /// Adds the condition chosen to the view
        /// </summary>
        /// <returns>False when no column or condition is chosen</returns>
        public bool AddCondition()
        {
            if (m_View == null || cmbColumn.SelectedIndex < 0 || cmbCondition.SelectedIndex < 0)
            {
                return false;
            }
            // The listed names are the enum names, so the selected text parses back to the same
            // member.
            FormatConditionEnum conditionType = (FormatConditionEnum)Enum.Parse(typeof(FormatConditionEnum), cmbCondition.Text);
            StyleFormatCondition condition = new StyleFormatCondition(conditionType, m_Columns[cmbColumn.SelectedIndex], null, txtValue.FormattedText);
            condition.Appearance.BackColor = m_ConditionColor;
            // Without this flag the back colour set above is not applied to the cells.
            condition.Appearance.Options.UseBackColor = true;
            m_View.FormatConditions.Add(condition);
            return true;
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog colorDialog = new ColorDialog())
            {
                colorDialog.Color = m_ConditionColor;
                if (colorDialog.ShowDialog() == DialogResult.OK)
                {
                    m_ConditionColor = colorDialog.Color;
                    btnColor.Appearance.BackColor = m_ConditionColor;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The dialog stays open when nothing was added, for example before Initialize or with
            // no column chosen.
            if (AddCondition())
            {
                HideDialog();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            HideDialog();
        }

        /// <summary>
        /// Three columns (a fixed 90-pixel label column and two equal halves) and five 26-pixel
        /// rows. The editors span both halves, and OK and Cancel share the last row.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpMain = new LANRERIATableLayoutPanel();
            this.lblColumn = new LANRERIALabel();
            this.lblCondition = new LANRERIALabel();
            this.lblValue = new LANRERIALabel();
            this.lblColor = new LANRERIALabel();
            this.cmbColumn = new LANRERIAComboBox();
            this.cmbCondition = new LANRERIAComboBox();
            this.txtValue = new LANRERIATextBox();
            this.btnColor = new LANRERIAButton();
            this.btnOK = new LANRERIAButton();
            this.btnCancel = new LANRERIAButton();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            for (int i = 0; i < 5; i++)
            {
                this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            }
            this.tlpMain.RowCount = 5;
            this.tlpMain.Controls.Add(this.lblColumn, 0, 0);
            this.tlpMain.Controls.Add(this.cmbColumn, 1, 0);
            this.tlpMain.Controls.Add(this.lblCondition, 0, 1);
            this.tlpMain.Controls.Add(this.cmbCondition, 1, 1);
            this.tlpMain.Controls.Add(this.lblValue, 0, 2);
            this.tlpMain.Controls.Add(this.txtValue, 1, 2);
            this.tlpMain.Controls.Add(this.lblColor, 0, 3);
            this.tlpMain.Controls.Add(this.btnColor, 1, 3);
            this.tlpMain.Controls.Add(this.btnOK, 1, 4);
            this.tlpMain.Controls.Add(this.btnCancel, 2, 4);
            this.tlpMain.SetColumnSpan(this.cmbColumn, 2);
            this.tlpMain.SetColumnSpan(this.cmbCondition, 2);
            this.tlpMain.SetColumnSpan(this.txtValue, 2);
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Name = "tlpMain";
            // 
            // labels, editors and buttons
            // 
            this.lblColumn.Name = "lblColumn";
            this.lblColumn.Text = "Column";
            this.lblCondition.Name = "lblCondition";
            this.lblCondition.Text = "Condition";
            this.lblValue.Name = "lblValue";
            this.lblValue.Text = "Value";
            this.lblColor.Name = "lblColor";
            this.lblColor.Text = "Colour";
            this.cmbColumn.Name = "cmbColumn";
            this.cmbColumn.Dock = DockStyle.Fill;
            this.cmbColumn.ControlLabel = this.lblColumn;
            this.cmbCondition.Name = "cmbCondition";
            this.cmbCondition.Dock = DockStyle.Fill;
            this.cmbCondition.ControlLabel = this.lblCondition;
            this.txtValue.Name = "txtValue";
            this.txtValue.Dock = DockStyle.Fill;
            this.txtValue.ControlLabel = this.lblValue;
            this.btnColor.Name = "btnColor";
            this.btnColor.Dock = DockStyle.Fill;
            this.btnColor.Appearance.BackColor = m_ConditionColor;
            this.btnColor.Click += new EventHandler(this.btnColor_Click);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.Dock = DockStyle.Fill;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.ButtonType = LANRERIAButton.LANRERIAButtonType.Cancel;
            this.btnCancel.Dock = DockStyle.Fill;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // LANRERIAExpressionConditionsEditor
            // 
            this.Controls.Add(this.tlpMain);
            this.Name = "LANRERIAExpressionConditionsEditor";
            this.Size = new Size(330, 140);
            this.FirstControl = this.cmbColumn;
            this.tlpMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
