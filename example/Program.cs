/*
 * Runs the application on an MDI container window and shows the example form as its maximized
 * child, and also defines two helper types that the example form uses. ExampleDetail is a
 * three-row panel whose third row is hidden, and it validates only when its first box holds
 * non-blank text. ExampleWidget passes each hook call to an assignable Report callback.
 */
using System;
using System.Windows.Forms;

namespace JalroNix.Example
{
    /// <summary>
    /// Starts the example: a main window holding the example form, which shows each family of JalroNix controls.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for dialogs, the
        /// clipboard and drag-and-drop.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            LANRERIAForm mainForm = new LANRERIAForm();
            mainForm.Name = "ExampleMainForm";
            mainForm.Text = "JalroNix example";
            // Must be true before the child sets MdiParent, which throws ArgumentException for a
            // parent that is not an MDI container.
            mainForm.IsMdiContainer = true;
            mainForm.Size = new System.Drawing.Size(1120, 780);
            ExampleForm exampleForm = new ExampleForm();
            exampleForm.MdiParent = mainForm;
            // The child is shown and maximized only once the container is on screen.
            mainForm.Shown += delegate
            {
                exampleForm.Show();
                exampleForm.WindowState = FormWindowState.Maximized;
            };
            Application.Run(mainForm);
        }
    }

    /// <summary>
    /// A detail dialog of three rows, the third hidden; the second box is the last control, and the first may not
    /// stay empty.
    /// </summary>
    public class ExampleDetail : LANRERIAUserControl
    {
        public LANRERIATextBox FirstBox = new LANRERIATextBox();
        public LANRERIATextBox LastBox = new LANRERIATextBox();
        public LANRERIAPanel ExtraPanel = new LANRERIAPanel();

        public ExampleDetail()
        {
            LANRERIATableLayoutPanel table = new LANRERIATableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 1;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 240F));
            table.RowCount = 3;
            for (int i = 0; i < 3; i++)
            {
                table.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            }
            ExtraPanel.Controls.Add(new LANRERIATextBox());
            table.Controls.Add(FirstBox, 0, 0);
            table.Controls.Add(LastBox, 0, 1);
            table.Controls.Add(ExtraPanel, 0, 2);
            FirstBox.Dock = DockStyle.Fill;
            LastBox.Dock = DockStyle.Fill;
            Controls.Add(table);
            // FirstControl, LastControl and ValidateInput are set on the base control; the third
            // row's panel is hidden before SetPanelSizeForTableLayout runs last.
            FirstControl = FirstBox;
            LastControl = LastBox;
            ValidateInput = true;
            LANRERIAUserControlUtility.SetChildControlVisibleFalseAndNoValidate(ExtraPanel);
            ExtraPanel.LANRERIAVisibility = false;
            LANRERIAUserControlUtility.SetPanelSizeForTableLayout(this, table);
        }

        public override bool ValidateControl()
        {
            // Whitespace counts as empty: a box holding only spaces fails, just as an empty one
            // does.
            return !string.IsNullOrWhiteSpace(FirstBox.Text);
        }
    }

    /// <summary>
    /// A widget that tells which of its hooks the context menu called.
    /// </summary>
    public class ExampleWidget : LANRERIAWidget
    {
        /// <summary>
        /// Starts as an empty delegate, so the hooks can call it before any owner assigns one.
        /// </summary>
        public Action<string> Report = delegate { };

        public override void ConfigureWidget()
        {
            Report(WidgetText + ": configure");
        }

        public override void SaveView(bool isUpdate = false)
        {
            Report(WidgetText + (isUpdate ? ": update view" : ": save view"));
        }

        public override void SetRefreshTimer()
        {
            Report(WidgetText + ": set refresh time");
        }

        public override void CloseWidget()
        {
            // The base close runs first, then the report.
            base.CloseWidget();
            Report(WidgetText + ": closed");
        }
    }
}
