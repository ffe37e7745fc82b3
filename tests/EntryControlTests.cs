/*
 * Checks the entry controls, above all LANRERIATextCal, a formula box. It accepts registered
 * variables, operators, numbers and brackets under key rules, and it shows its variables in a list
 * while focused. The later tests check smaller contracts of the text, check box, numeric, link,
 * combo, button, split button and message box controls. FormulaBox registers three variables, Qty,
 * Rate and Ratio, which the formula tests type against.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using Xunit;

namespace JalroNix.Tests
{
    public class EntryControlTests
    {
        private static LANRERIATextCal FormulaBox()
        {
            LANRERIATextCal box = new LANRERIATextCal();
            box.Add("Qty", "Quantity");
            box.Add("Rate", "Rate");
            box.Add("Ratio", "Ratio");
            return box;
        }

        [Fact]
        public void FormulaTakesVariablesOperatorsAndNumbers()
        {
            LANRERIATextCal box = FormulaBox();
            // A typed letter expands to its matching variable in capitals, so q gives QTY. A
            // second operator straight after + is refused.
            Ui.TypeText(box, "q+");
            Assert.Equal("QTY+", box.Text);
            Assert.False(Ui.Type(box, '*'));
            // After rr the formula ends in RATIO. Straight after a variable, neither a digit nor a
            // letter is accepted.
            Ui.TypeText(box, "2.5*rr");
            Assert.Equal("QTY+2.5*RATIO", box.Text);
            Assert.False(Ui.Type(box, '7'));
            Assert.False(Ui.Type(box, 'z'));
            // Each backspace removes a whole element: the first removes RATIO and the second
            // removes the *, leaving QTY+2.5.
            Ui.Type(box, (char)Keys.Back);
            Ui.Type(box, (char)Keys.Back);
            Assert.Equal("QTY+2.5", box.Text);
        }

        [Fact]
        public void FormulaKeyRulesForBracketsAndDots()
        {
            LANRERIATextCal box = FormulaBox();
            // Neither a closing bracket nor a dot can start the formula. A number takes a single
            // dot, and a second ) has no open bracket left to close.
            Assert.False(Ui.Type(box, ')'));
            Assert.False(Ui.Type(box, '.'));
            Assert.True(Ui.Type(box, '('));
            Assert.True(Ui.Type(box, '1'));
            Assert.True(Ui.Type(box, '.'));
            Assert.True(Ui.Type(box, '5'));
            Assert.False(Ui.Type(box, '.'));
            Assert.True(Ui.Type(box, ')'));
            Assert.False(Ui.Type(box, ')'));
            Assert.Equal("(1.5)", box.Text);
        }

        [Fact]
        public void LoadElementLetsBackspaceRemoveWholeElements()
        {
            LANRERIATextCal box = FormulaBox();
            // LoadElement splits text set directly into elements, so backspace treats them like
            // typed ones. From RATE*12, three backspaces remove 2, 1 and *, and the fourth removes
            // RATE whole.
            box.Text = "RATE*12";
            box.LoadElement();
            Ui.Type(box, (char)Keys.Back);
            Ui.Type(box, (char)Keys.Back);
            Ui.Type(box, (char)Keys.Back);
            Assert.Equal("RATE", box.Text);
            Ui.Type(box, (char)Keys.Back);
            Assert.Equal(string.Empty, box.Text);
            // The split also keeps an unregistered name such as Cost whole, so three backspaces
            // remove 2, * and Cost, leaving rate+.
            box.Text = "rate+Cost*2";
            box.LoadElement();
            for (int i = 0; i < 3; i++)
            {
                Ui.Type(box, (char)Keys.Back);
            }
            Assert.Equal("rate+", box.Text);
            // Text set without LoadElement still accepts a further digit.
            box = FormulaBox();
            box.Text = "12";
            Assert.True(Ui.Type(box, '3'));
        }

        [Fact]
        public void VariableListShowsUnderTheFormulaWhileItHasFocus()
        {
            LANRERIATextCal box = FormulaBox();
            Panel panel = new Panel();
            panel.Size = new System.Drawing.Size(300, 200);
            box.Left = 100;
            panel.Controls.Add(box);
            Form form = Ui.Show(panel);
            // The variable list is a ListView in the box's parent. It sits right under the box at
            // (box.Left, box.Bottom) while the box has focus and is hidden when focus leaves.
            ListView list = box.Parent.Controls.OfType<ListView>().Single();
            Ui.Raise(box, "OnEnter");
            Assert.True(list.Visible);
            Assert.Equal(3, list.Items.Count);
            Assert.Equal(new System.Drawing.Point(box.Left, box.Bottom), list.Location);
            Ui.Raise(box, "OnLostFocus");
            Assert.False(list.Visible);
            // Removal matches the name regardless of case. Once Qty is gone, q is no longer
            // accepted.
            box.Remove("qty");
            Assert.Equal(2, list.Items.Count);
            Ui.Type(box, 'q');
            Assert.Equal(string.Empty, box.Text);
            form.Dispose();
        }

        [Fact]
        public void SimpleEntryControlsKeepTheirContract()
        {
            LANRERIAMultiLineTextBox notes = new LANRERIAMultiLineTextBox();
            notes.MaxLength = 5;
            notes.Text = "it's";
            // A single quote is doubled on the way in, so it's becomes it''s, five characters,
            // which fits MaxLength 5.
            Assert.Equal("it''s", notes.Text);
            Assert.Equal(5, ((TextBox)notes).MaxLength);
            Assert.True(((TextBox)notes).Multiline);
            LANRERIACheckBox check = new LANRERIACheckBox();
            check.Checked = true;
            // The check box reads as "1" and 1 when checked, and as 0 when unchecked.
            Assert.Equal("1", check.StringValue());
            Assert.Equal(1, check.IntValue());
            check.Checked = false;
            Assert.Equal(0, check.IntValue());
            LANRERIANumericUpDown number = new LANRERIANumericUpDown();
            Assert.True(number.IsNullAllow);
            LANRERIAHyperLink link = new LANRERIAHyperLink();
            LANRERIAComboBox combo = new LANRERIAComboBox();
            LANRERIALabel comboLabel = new LANRERIALabel();
            combo.ControlLabel = comboLabel;
            Form form = Ui.Show(notes, check, number, link, combo, comboLabel);
            // Enter on the numeric box and Down on the check box are reported as handled. Hiding
            // the combo also hides its ControlLabel.
            Assert.True(Ui.KeyDown(number, Keys.Enter).Handled);
            Assert.True(Ui.KeyDown(check, Keys.Down).Handled);
            combo.LANRERIAVisibility = false;
            link.LANRERIAVisibility = false;
            Assert.False(combo.Visible || comboLabel.Visible || link.Visible);
            form.Dispose();
        }

        [Fact]
        public void ButtonCentresItsTextAndSplitButtonItemsReachTheirHandler()
        {
            LANRERIAButton button = new LANRERIAButton();
            Assert.Equal(System.Drawing.ContentAlignment.MiddleCenter, button.TextAlign);
            LANRERIASplitButton split = new LANRERIASplitButton();
            object clicked = null;
            // The third argument becomes the menu item's Tag. The handler receives the DXMenuItem
            // as sender, so clicking PDF yields "F".
            split.AddNewButton("Preview", (sender, e) => clicked = ((DXMenuItem)sender).Tag, "P");
            split.AddNewButton("PDF", (sender, e) => clicked = ((DXMenuItem)sender).Tag, "F");
            Form form = Ui.Show(split);
            ContextMenuStrip menu = split.ShowDropDown();
            Assert.Equal(new[] { "Preview", "PDF" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
            menu.Items[1].PerformClick();
            Assert.Equal("F", clicked);
            form.Dispose();
        }

        [Fact]
        public void MessageBoxReturnsTheButtonPressed()
        {
            DialogResult result = DialogResult.None;
            // Show returns the button chosen, No and then Cancel here. Called with only text, it
            // returns OK.
            Assert.Equal("Save?", Ui.MessageOf(() => result = LANRERIAMessageBox.Show("Save?", "Title", MessageBoxButtons.YesNo, MessageBoxIcon.Question), DialogResult.No));
            Assert.Equal(DialogResult.No, result);
            Ui.MessageOf(() => result = LANRERIAMessageBox.Show("Go", "Title", MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button2), DialogResult.Cancel);
            Assert.Equal(DialogResult.Cancel, result);
            Ui.MessageOf(() => result = LANRERIAMessageBox.Show("Done"));
            Assert.Equal(DialogResult.OK, result);
        }
    }
}
