/*
 * Tests LANRERIALabel's double-click caption editor, which is blocked for user-defined labels and
 * for users without the right. Answer fills the dialog's controls by name and presses OK.
 * Ui.WithModal runs the double-click together with that callback. The static global event handler
 * and the static rights flag are both restored in finally blocks so later tests start from the
 * same state.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace JalroNix.Tests
{
    public class LabelTests
    {
        /// <summary>
        /// Finds the dialog's controls by name at any depth and presses OK.
        /// </summary>
        private static void Answer(Form dialog, string newString, bool forAllUsers)
        {
            ((TextBox)dialog.Controls.Find("txtNewString", true)[0]).Text = newString;
            ((CheckBox)dialog.Controls.Find("chkForAllUser", true)[0]).Checked = forAllUsers;
            ((Button)dialog.Controls.Find("btnOK", true)[0]).PerformClick();
        }

        [Fact]
        public void DoubleClickEditsTheCaptionAndRaisesTheGlobalEvent()
        {
            LANRERIALabel label = new LANRERIALabel();
            label.Text = "Customer";
            label.StringID = "LblCustomer";
            Form form = Ui.Show(label);
            LANRERIALabel.LabelEditEvent edit = null;
            LANRERIALabel.EditLabelString handler = (sender, e) => edit = e;
            // The event is static, so this handler sees edits from any label until it is removed
            // in finally.
            LANRERIALabel.EditLabelStringGlobalEvent += handler;
            try
            {
                // Double-clicking opens the dialog. Answering "Client" for all users sets the
                // caption and raises the event with the old text, new text and StringID. ForAllUI
                // stays false.
                Ui.WithModal(() => Ui.Raise(label, "OnDoubleClick"), dialog => Answer(dialog, "Client", true));
                Assert.Equal("Client", label.Text);
                Assert.Equal("Customer", edit.OldString);
                Assert.Equal("Client", edit.NewString);
                Assert.Equal("LblCustomer", edit.StringID);
                Assert.True(edit.ForAllUsers);
                Assert.False(edit.ForAllUI);
                string message = null;
                Ui.WithModal(() => Ui.Raise(label, "OnDoubleClick"), dialog =>
                {
                    // A blank answer produces the "Enter New String" message and keeps the dialog
                    // open, so Cancel is pressed. The caption keeps its last value.
                    message = Ui.MessageOf(() => Answer(dialog, " ", false));
                    ((Button)dialog.Controls.Find("btnCancel", true)[0]).PerformClick();
                });
                Assert.Equal("Enter New String", message);
                Assert.Equal("Client", label.Text);
            }
            finally
            {
                LANRERIALabel.EditLabelStringGlobalEvent -= handler;
                form.Dispose();
            }
        }

        [Fact]
        public void NoEditorForUserDefinedLabelsOrWithoutTheRight()
        {
            LANRERIALabel label = new LANRERIALabel();
            label.Text = "Customer";
            label.IsUserDefined = true;
            Form form = Ui.Show(label);
            // The open-form count should be unchanged after both double-clicks, showing that
            // neither opened the editor.
            int before = Application.OpenForms.Count;
            Ui.Raise(label, "OnDoubleClick");
            label.IsUserDefined = false;
            LANRERIAUserControlDefaultConstants.SetupVariables.UserHaveRighttoChangeLabelCaption = false;
            try
            {
                Ui.Raise(label, "OnDoubleClick");
            }
            finally
            {
                LANRERIAUserControlDefaultConstants.SetupVariables.UserHaveRighttoChangeLabelCaption = true;
            }
            Assert.Equal(before, Application.OpenForms.Count);
            label.TextAlignment = HorizontalAlignment.Right;
            // Setting TextAlignment to Right sets TextAlign to MiddleRight and reads back as
            // Right.
            Assert.Equal(System.Drawing.ContentAlignment.MiddleRight, label.TextAlign);
            Assert.Equal(HorizontalAlignment.Right, label.TextAlignment);
            form.Dispose();
        }
    }
}
