/*
 * Covers the container and layout wrappers: LANRERIAForm sizing and dialog disposal, and a
 * LANRERIAUserControl shown as a dialog. It also covers tab pages that can be hidden and restored,
 * table-layout rows and columns that collapse, layout items that are saved and restored, and
 * widgets with their context menu. The last tests cover a horizontal scroll container and the
 * visibility rule shared by the wrappers. Detail and Widget are small subclasses that steer or
 * record the hooks their base classes call, so the tests can see when and in what order those
 * hooks run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Xunit;

namespace JalroNix.Tests
{
    public class ContainerTests
    {
        /// <summary>
        /// Two stacked text boxes, with Last set as LastControl. ValidateControl returns the Valid
        /// field, so a test can make the input fail or pass at will.
        /// </summary>
        private class Detail : LANRERIAUserControl
        {
            public readonly LANRERIATextBox First = new LANRERIATextBox();
            public readonly LANRERIATextBox Last = new LANRERIATextBox();
            public bool Valid = true;

            public Detail()
            {
                Size = new Size(200, 60);
                Last.Top = 30;
                Controls.Add(First);
                Controls.Add(Last);
                LastControl = Last;
            }

            public override bool ValidateControl()
            {
                return Valid;
            }
        }

        [Fact]
        public void FormSetsItsFontDisposesItsDialogsAndSizesOnFirstActivation()
        {
            // The form's font is expected to be 8.25 points from construction.
            LANRERIAForm form = new LANRERIAForm();
            Assert.Equal(8.25f, form.Font.Size);
            LANRERIAForm dialog = new LANRERIAForm();
            // Registering the same dialog twice and registering null are both accepted. The single
            // dialog is still disposed once DisposeAssociatedDialogForms runs.
            form.AddDialogToDispose(dialog);
            form.AddDialogToDispose(dialog);
            form.AddDialogToDispose(null);
            form.Size = new Size(500, 400);
            // On the first activation, AutoScrollMinSize is derived from the current size: 500 -
            // 40 = 460 wide and 400 - 90 = 310 high. A second activation at 600 x 500 leaves it at
            // 460 x 310, so the minimum is set only once.
            Ui.Raise(form, "OnActivated");
            Assert.Equal(new Size(460, 310), form.AutoScrollMinSize);
            form.Size = new Size(600, 500);
            Ui.Raise(form, "OnActivated");
            Assert.Equal(new Size(460, 310), form.AutoScrollMinSize);
            form.DisposeAssociatedDialogForms();
            Assert.True(dialog.IsDisposed);
            form.Dispose();
        }

        [Fact]
        public void DetailDialogOpensBesideItsControlAndHidesOnEscAndEnter()
        {
            Button baseButton = new Button();
            LANRERIAForm owner = Ui.Show(baseButton) as LANRERIAForm;
            Detail detail = new Detail();
            // The screen point of the button's bottom-left corner; the dialog opened for
            // baseButton is expected exactly there.
            Point below = baseButton.PointToScreen(new Point(0, baseButton.Height));
            Ui.WithModal(() => detail.ShowAsDialog(null, owner, owner), dialog =>
            {
                // With Last active, Enter on the dialog marks Last to suppress sending its Tab
                // key, and Enter on Last is then reported as handled. After the modal call
                // returns, the dialog is no longer visible.
                detail.ActiveControl = detail.Last;
                Ui.KeyDown(dialog, Keys.Enter);
                Assert.True(detail.Last.SupressSendTabKey);
                Assert.True(Ui.KeyDown(detail.Last, Keys.Enter).Handled);
            });
            Assert.False(detail.DialogForm.Visible);
            // The second opening reuses the same DialogForm, borderless and placed under
            // baseButton. A key press of character 27 (Esc) hides it.
            Ui.WithModal(() => detail.ShowAsDialog(baseButton, owner, owner), dialog =>
            {
                Assert.Same(detail.DialogForm, dialog);
                Assert.Equal(FormBorderStyle.None, dialog.FormBorderStyle);
                Assert.Equal(below, dialog.Location);
                Ui.Raise(dialog, "OnKeyPress", new KeyPressEventArgs((char)27));
            });
            Assert.False(detail.DialogForm.Visible);
            // Passing owner when opening made the detail's dialog one of owner's associated
            // dialogs, so disposing those dialogs disposes it as well.
            owner.DisposeAssociatedDialogForms();
            Assert.True(detail.DialogForm.IsDisposed);
            owner.Dispose();
        }

        [Fact]
        public void DetailDialogStaysOpenWhileTheInputIsInvalid()
        {
            LANRERIAForm owner = Ui.Show() as LANRERIAForm;
            Detail detail = new Detail();
            // With ValidateInput on and ValidateControl returning false, neither Esc nor Enter on
            // Last may hide the dialog. Once Valid is true, HideDialog succeeds and returns true.
            detail.ValidateInput = true;
            detail.Valid = false;
            Ui.WithModal(() => detail.ShowAsDialog(null, owner, owner), dialog =>
            {
                Ui.Raise(dialog, "OnKeyPress", new KeyPressEventArgs((char)27));
                Ui.KeyDown(detail.Last, Keys.Enter);
                Assert.True(dialog.Visible);
                detail.Valid = true;
                Assert.True(detail.HideDialog());
            });
            Assert.False(detail.DialogForm.Visible);
            owner.Dispose();
        }

        [Fact]
        public void HiddenTabPagesKeepTheirPlaceAndComeBack()
        {
            LANRERIATabControl tabs = new LANRERIATabControl();
            // tabs.TabPages is the LANRERIATabItems list, which keeps every page whether hidden or
            // not. The base TabControl.TabPages, reached through the cast, holds only the pages on
            // screen.
            Assert.IsType<LANRERIATabItems>(tabs.TabPages);
            LANRERIATabItem first = (LANRERIATabItem)tabs.TabPages.Add("First");
            LANRERIATabItem second = (LANRERIATabItem)tabs.TabPages.Add("Second");
            second.Name = "pageSecond";
            LANRERIATabItem third = (LANRERIATabItem)tabs.TabPages.Add("Third");
            Form form = Ui.Show(tabs);
            TabControl.TabPageCollection shown = ((TabControl)tabs).TabPages;
            // Pages can be hidden and shown by index, by page object or by Name. Hiding index 1
            // removes second, leaving first and third on screen, while the full list still counts
            // 3.
            tabs.HideTabPage(1);
            Assert.Equal(new TabPage[] { first, third }, shown.Cast<TabPage>());
            Assert.Equal(3, tabs.TabPages.Count);
            tabs.HideTabPage(first);
            // Second returns ahead of third, in its original place, even though it is shown again
            // after first was hidden.
            tabs.ShowHiddenTabPage("pageSecond");
            Assert.Equal(new TabPage[] { second, third }, shown.Cast<TabPage>());
            tabs.ShowHiddenTabPage(first);
            tabs.HideTabPage("pageSecond");
            // Index 1 is second's place in the full three-page list. Second comes back between
            // first and third, restoring the starting order.
            tabs.ShowHiddenTabPage(1);
            Assert.Equal(new TabPage[] { first, second, third }, shown.Cast<TabPage>());
            form.Dispose();
        }

        /// <summary>
        /// Box i goes to column i % 2 and row i / 2. So boxes 0 and 1 fill row 0, boxes 2 and 3
        /// fill row 1, and boxes 4 and 5 fill row 2, while column 1 holds boxes 1, 3 and 5. Columns
        /// are 100 and 150 wide, and rows start at height 0, so any height seen later is set by the
        /// utility.
        /// </summary>
        private static LANRERIATableLayoutPanel Table(out LANRERIATextBox[] boxes)
        {
            LANRERIATableLayoutPanel table = new LANRERIATableLayoutPanel();
            table.ColumnCount = 2;
            table.RowCount = 3;
            boxes = new LANRERIATextBox[6];
            for (int i = 0; i < 6; i++)
            {
                boxes[i] = new LANRERIATextBox();
                table.Controls.Add(boxes[i], i % 2, i / 2);
            }
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            for (int i = 0; i < 3; i++)
            {
                table.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
            }
            return table;
        }

        [Fact]
        public void BlankRowsAndColumnsCollapseAndThePanelTakesTheTableSize()
        {
            LANRERIATextBox[] boxes;
            LANRERIATableLayoutPanel table = Table(out boxes);
            // Hiding boxes 2 and 3 blanks row 1 entirely, while rows 0 and 2 keep a visible box
            // (box 0 and box 4). The utility is expected to give those rows 21, leave row 1 at 0,
            // and size the panel to 262 x 60.
            boxes[2].LANRERIAVisibility = false;
            boxes[3].LANRERIAVisibility = false;
            boxes[5].LANRERIAVisibility = false;
            LANRERIAUserControl panel = new LANRERIAUserControl();
            LANRERIAUserControlUtility.SetPanelSizeForTableLayout(panel, table);
            Assert.Equal(new[] { 21f, 0f, 21f }, table.RowStyles.Cast<RowStyle>().Select(r => r.Height));
            Assert.Equal(new Size(262, 60), panel.Size);
            // With box 1 also hidden, column 1 has no visible box left (boxes 1, 3 and 5).
            // RemoveBlankColumn therefore drops its width from 150 to 0, while column 0 keeps its
            // 100.
            boxes[1].LANRERIAVisibility = false;
            table.RemoveBlankColumn();
            Assert.Equal(new[] { 100f, 0f }, table.ColumnStyles.Cast<ColumnStyle>().Select(c => c.Width));
            LANRERIATextList list = new LANRERIATextList();
            LANRERIAPanel holder = new LANRERIAPanel();
            holder.Controls.Add(list);
            holder.Controls.Add(boxes[0]);
            boxes[0].IsNullAllow = false;
            // Both children of holder are hidden, the text list is put in NoValidate mode, and the
            // box's IsNullAllow is turned back on, so the hidden controls no longer demand input.
            LANRERIAUserControlUtility.SetChildControlVisibleFalseAndNoValidate(holder);
            Assert.False(list.LANRERIAVisibility || boxes[0].LANRERIAVisibility);
            Assert.Equal(LANRERIATextList.LANRERIATextListMode.NoValidate, list.TextListMode);
            Assert.True(boxes[0].IsNullAllow);
        }

        [Fact]
        public void LayoutMakesAndRestoresLanreriaItems()
        {
            LANRERIALayoutControl layout = new LANRERIALayoutControl();
            TextBox code = new TextBox();
            code.Name = "txtCode";
            LANRERIATextBox name = new LANRERIATextBox();
            name.Name = "txtName";
            Assert.IsType<LANRERIALayoutControlGroup>(layout.Root);
            LANRERIALayoutControlItem codeItem = Assert.IsType<LANRERIALayoutControlItem>(layout.AddItem("Code", code));
            LayoutGroup group = layout.AddGroup("Details");
            Assert.IsType<LANRERIALayoutControlGroup>(group);
            LANRERIALayoutControlItem nameItem = Assert.IsType<LANRERIALayoutControlItem>(group.AddItem("Name", name));
            Assert.IsType<LANRERIATabbedControlGroup>(layout.AddTabbedGroup());
            Form form = Ui.Show(layout);
            // Items start hidden, so the code box stays invisible until its item's
            // LANRERIAVisibility is set to true.
            Assert.False(code.Visible);
            codeItem.LANRERIAVisibility = true;
            nameItem.LANRERIAVisibility = true;
            Ui.DoEvents();
            Assert.True(code.Visible && name.Visible);
            // Setting LANRERIAVisibility to false maps to LayoutVisibility.Never and hides the
            // hosted control.
            nameItem.LANRERIAVisibility = false;
            Assert.Equal(LayoutVisibility.Never, nameItem.Visibility);
            Assert.False(name.Visible);
            // The item is given a Name before the layout is written to the stream.
            codeItem.Name = "itemCode";
            MemoryStream stream = new MemoryStream();
            layout.SaveLayoutToStream(stream);

            // restoredCode has the same name, txtCode, and is added before the restore. The
            // restored first item is expected to host it with the text Code, and the group and
            // tabbed group come back as LANRERIA types at positions 1 and 2.
            LANRERIALayoutControl restored = new LANRERIALayoutControl();
            TextBox restoredCode = new TextBox();
            restoredCode.Name = "txtCode";
            restored.Controls.Add(restoredCode);
            stream.Position = 0;
            restored.RestoreLayoutFromStream(stream);
            LANRERIALayoutControlItem item = Assert.IsType<LANRERIALayoutControlItem>(restored.Root.Items[0]);
            Assert.Same(restoredCode, item.Control);
            Assert.Equal("Code", item.Text);
            Assert.IsType<LANRERIALayoutControlGroup>(restored.Root.Items[1]);
            Assert.IsType<LANRERIATabbedControlGroup>(restored.Root.Items[2]);
            form.Dispose();
        }

        /// <summary>
        /// Each override only records its name in Calls. CloseWidget runs the base method first, so
        /// the base close behaviour happens before "Close" is recorded.
        /// </summary>
        private class Widget : LANRERIAWidget
        {
            public readonly List<string> Calls = new List<string>();

            public override void ConfigureWidget()
            {
                Calls.Add("Configure");
            }

            public override void SaveView(bool isUpdate = false)
            {
                Calls.Add("SaveView");
            }

            public override void SetRefreshTimer()
            {
                Calls.Add("SetRefreshTimer");
            }

            public override void CloseWidget()
            {
                base.CloseWidget();
                Calls.Add("Close");
            }
        }

        [Fact]
        public void WidgetMenuCallsItsHooks()
        {
            Widget widget = new Widget();
            int closed = 0;
            widget.WidgetClose += delegate { closed++; };
            ContextMenuStrip menu = widget.ContextMenuStrip;
            Assert.Equal(new[] { "Configure", "Remove", "Update View", "Set Refresh Time" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
            // Raising Opening adjusts the items. For the default widget type, UpdateView is
            // unavailable; for the Chart type, the Configure item reads Configure Chart. Items are
            // looked up by Name, which differs from their displayed text.
            Ui.Raise(menu, "OnOpening", new System.ComponentModel.CancelEventArgs());
            Assert.False(menu.Items["UpdateView"].Available);
            widget.WidgetType = LANRERIAWidget.LANRERIAWidgetType.Chart;
            Ui.Raise(menu, "OnOpening", new System.ComponentModel.CancelEventArgs());
            Assert.Equal("Configure Chart", menu.Items["Configure"].Text);
            // Clicking the items by name calls the matching hook in order. Remove is clicked last,
            // and it leads to one CloseWidget call and exactly one WidgetClose event.
            foreach (string name in new[] { "Configure", "UpdateView", "SetRefreshTime", "Remove" })
            {
                menu.Items[name].PerformClick();
            }
            Assert.Equal(new[] { "Configure", "SaveView", "SetRefreshTimer", "Close" }, widget.Calls);
            Assert.Equal(1, closed);
        }

        [Fact]
        public void ScrollContainerShowsWidgetIconsScrollsAndClosesADroppedWidget()
        {
            LANRERIAHorizontalScrollContainer container = new LANRERIAHorizontalScrollContainer();
            Widget widget = new Widget();
            container.AddControl(widget);
            container.AddControl(new Button());
            // The container holds the widget's 20 x 20 icon at position 0, rather than the widget
            // itself.
            Assert.Same(widget.GetControlIcon(), container.GetControls()[0]);
            Assert.Equal(new Size(20, 20), widget.GetControlIcon().Size);
            Form form = Ui.Show(container);
            SimpleButton[] buttons = container.Controls.OfType<SimpleButton>().ToArray();
            SimpleButton left = buttons.Single(b => b.Dock == DockStyle.Left);
            SimpleButton right = buttons.Single(b => b.Dock == DockStyle.Right);
            // m_ScrollPos is read by reflection because it is not public.
            FieldInfo position = typeof(LANRERIAHorizontalScrollContainer).GetField("m_ScrollPos", BindingFlags.Instance | BindingFlags.NonPublic);
            // One click right moves the position to 15. Two clicks left from 15 end at 0, not -15,
            // so the position does not go below zero.
            container.DeltaScroll = 15;
            right.PerformClick();
            Assert.Equal(15, position.GetValue(container));
            left.PerformClick();
            left.PerformClick();
            Assert.Equal(0, position.GetValue(container));
            // Showing the horizontal scroll makes the container 40 high; hiding it brings the
            // height back to 20.
            container.ShowHorizontalScroll(true);
            Assert.Equal(40, container.Height);
            container.ShowHorizontalScroll(false);
            Assert.Equal(20, container.Height);
            Assert.True(container.AllowDrop);
            // Dragging a LANRERIAWidgetDragData over the container is accepted as Copy. Dropping
            // it closes the dragged widget, and CloseWidget is its only hook that runs.
            DataObject data = new DataObject(new LANRERIAWidget.LANRERIAWidgetDragData(widget));
            DragEventArgs drag = new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            Ui.Raise(container, "OnDragEnter", drag);
            Assert.Equal(DragDropEffects.Copy, drag.Effect);
            Ui.Raise(container, "OnDragDrop", drag);
            Assert.Equal(new[] { "Close" }, widget.Calls);
            form.Dispose();
        }

        [Fact]
        public void WrappersHideThemselvesAndTheirLabel()
        {
            // Wrappers built on different base types share the visibility rule reached through
            // IFCAUserControl.
            Control[] controls =
            {
                new LANRERIAPanel(), new LANRERIAGroupbox(), new LANRERIASplitterControl(), new LANRERIAHorizontalScroll(),
                new LANRERIAPictureBox(), new LANRERIAWaitingBar(), new LANRERIACalendar(), new LANRERIADigitalDisplay(), new LANRERIAWizard()
            };
            Form form = Ui.Show(controls);
            foreach (Control control in controls)
            {
                // Hiding each wrapper must hide both the control and the label attached as its
                // ControlLabel. The type name serves as the failure message.
                LANRERIALabel label = new LANRERIALabel();
                form.Controls.Add(label);
                ((IFCAUserControl)control).ControlLabel = label;
                ((IFCAUserControl)control).LANRERIAVisibility = false;
                Assert.False(control.Visible || label.Visible, control.GetType().Name);
            }
            LANRERIALabel managerLabel = new LANRERIALabel();
            form.Controls.Add(managerLabel);
            // LANRERIADocumentManager is handled apart from the array; setting its
            // LANRERIAVisibility to false still hides its label.
            LANRERIADocumentManager manager = new LANRERIADocumentManager();
            manager.ControlLabel = managerLabel;
            manager.LANRERIAVisibility = false;
            Assert.False(managerLabel.Visible);
            // controls[5] is the waiting bar, which is expected to run as a marquee progress bar.
            // The font dialog caps sizes at 14.
            Assert.Equal(ProgressBarStyle.Marquee, ((ProgressBar)controls[5]).Style);
            Assert.Equal(14, new LANRERIAFontDialog().MaxSize);
            form.Dispose();
        }

        [Fact]
        public void GroupboxShowsItsCaptionOnlyWithText()
        {
            LANRERIAGroupbox groupBox = new LANRERIAGroupbox();
            Form form = Ui.Show(groupBox);
            // The caption shows only while Text is non-empty. While it shows, the display area
            // starts below the top of the client area to leave room for it.
            Assert.False(groupBox.ShowCaption);
            groupBox.Text = "Address";
            Assert.True(groupBox.ShowCaption);
            Assert.True(groupBox.DisplayRectangle.Top > groupBox.ClientRectangle.Top);
            groupBox.Text = string.Empty;
            Assert.False(groupBox.ShowCaption);
            form.Dispose();
        }
    }
}
