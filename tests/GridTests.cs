/*
 * Tests the LANRERIA grid, combo, label-column, export and row-tag classes by building DevExpress
 * grids over small DataTables and checking what they show, store and write. Combo and ViewOf build
 * the grids: Combo returns a filled multi-column combo with three rows, and ViewOf binds a table
 * to a new GridControl so that columns can be looked up by the table's column names and given
 * LANRERIA repository items. Tests that need editors, popups, painting or hit positions first put
 * the control on a form with Ui.Show, then dispose that form at the end. File dialogs and modal
 * windows are answered through Ui.SaveAs and Ui.WithModal, which wrap the call that opens them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LANRERIASoftUtility;
using Xunit;

namespace JalroNix.Tests
{
    public class GridTests
    {
        /// <summary>
        /// Two-member enum for the FillCombobox check, which expects the items in declaration
        /// order.
        /// </summary>
        private enum Kind
        {
            Goods,
            Service
        }

        /// <summary>
        /// Adds four typed columns and a serial-number column, then three rows whose handles are
        /// returned through handles. Only the first row is given a row id ("id0"). Prices are 1.5 *
        /// (i + 1), giving 1.5, 3.0 and 4.5 with a total of 9.0. Active is i % 2, giving 0, 1, 0.
        /// </summary>
        private static LANRERIAMultiColumnCombo Combo(out int[] handles)
        {
            LANRERIAMultiColumnCombo combo = new LANRERIAMultiColumnCombo();
            // The trailing 5 comes back in the first test as the MaxLength of the Code text
            // editor.
            combo.AddColumnInGrid(LANRERIAGridColumnType.TextBox, "Code", "Code", 60, false, ContentAlignment.MiddleLeft, null, null, false, null, 5);
            combo.AddColumnInGrid(LANRERIAGridColumnType.DecimalBox, "Price", "Price", 80);
            combo.AddColumnInGrid(LANRERIAGridColumnType.CheckBox, "Active", "Active", 40);
            // Due gets width 0, and the first test expects it among the columns but not visible.
            combo.AddColumnInGrid(LANRERIAGridColumnType.Date, "Due", "Due", 0);
            // The first test expects the "S.No" field to come first among the visible columns.
            combo.AddSerialNumberColumn();
            handles = new int[3];
            string[] codes = { "A01", "B02", "C03" };
            for (int i = 0; i < 3; i++)
            {
                // Only the first row takes the overload with an id, so the other rows rely on the
                // overload without one.
                DataRow row = i == 0 ? combo.GetNewRow(out handles[i], "id" + i) : combo.GetNewRow(out handles[i]);
                row["Code"] = codes[i];
                row["Price"] = 1.5 * (i + 1);
                // Active stores 0 or 1 as an int, which matches the int DataType checked later.
                row["Active"] = i % 2;
            }
            return combo;
        }

        [Fact]
        public void MultiColumnComboBuildsTypedColumnsAndRows()
        {
            int[] handles;
            LANRERIAMultiColumnCombo combo = Combo(out handles);
            GridView view = combo.GridView;
            // Handles come back as 0, 1, 2 in the order the rows were added.
            Assert.Equal(new[] { 0, 1, 2 }, handles);
            // Due is left out of the visible list and S.No comes first.
            Assert.Equal(new[] { "S.No", "Code", "Price", "Active" }, view.VisibleColumns.Select(c => c.FieldName));
            Assert.False(view.Columns["Due"].Visible);
            Assert.IsType<LANRERIAGridViewDecimalColumn>(view.Columns["Price"].ColumnEdit);
            Assert.Equal(5, ((RepositoryItemTextEdit)view.Columns["Code"].ColumnEdit).MaxLength);
            DataRow first = view.GetDataRow(0);
            Assert.Equal(typeof(double), first.Table.Columns["Price"].DataType);
            Assert.Equal(typeof(int), first.Table.Columns["Active"].DataType);
            Assert.Equal(typeof(DateTime), first.Table.Columns["Due"].DataType);
            Assert.Equal("id0", combo.RowTags[0].RowID);
            // SetSerialNumber fills S.No with one-based text, so row handle 2 reads "3".
            combo.SetSerialNumber();
            Assert.Equal("3", view.GetRowCellValue(2, "S.No"));
            // GetColumnTotal returns totals keyed by column name: 1.5 + 3.0 + 4.5 = 9.0.
            Assert.Equal(9.0, combo.GetColumnTotal("Price", "Nothing")["Price"]);
            Assert.Equal(2, combo.GetRowHandleForDataRow(view.GetDataRow(2)));
            // The combo is put on a form before ShowPopup so the popup has a shown owner to open
            // from.
            Form form = Ui.Show(combo);
            combo.ShowPopup();
            Ui.DoEvents();
            Assert.True(view.GridControl.Visible);
            Assert.Equal(3, view.RowCount);
            // After ClosePopup, disposing the form also disposes the popup's GridControl.
            combo.ClosePopup();
            form.Dispose();
            Assert.True(view.GridControl.IsDisposed);
        }

        [Fact]
        public void MultiColumnComboFindsRowsByValueCellTagAndRowId()
        {
            int[] handles;
            LANRERIAMultiColumnCombo combo = Combo(out handles);
            // Replaces row 1's tag with a new one carrying row id "id1", then gives its Code cell
            // the tag text "tagged".
            combo.RowTags[1] = new LANRERIAGridRowTagItem(LANRERIAGridRowStatus.New, "id1");
            combo.RowTags[1]["Code"] = "tagged";
            // Matching by cell value ignores case: "b02" finds the row holding "B02".
            Assert.Equal(1, combo.GetRowHandle("Code", "b02"));
            // With true as the third argument, the search looks at cell tags instead of cell
            // values.
            Assert.Equal(1, combo.GetRowHandle("Code", "tagged", true));
            // An empty column name searches by row id instead.
            Assert.Equal(1, combo.GetRowHandle(string.Empty, "id1"));
            // No match gives DataController.InvalidRow and does not throw.
            Assert.Equal(DevExpress.Data.DataController.InvalidRow, combo.GetRowHandle("Code", "none"));
            // GetCellValue returns text: row 1's Price of 3.0 comes back as "3", and an unknown
            // target column gives an empty string.
            Assert.Equal("3", combo.GetCellValue("Code", "B02", "Price"));
            Assert.Equal(string.Empty, combo.GetCellValue("Code", "B02", "Missing"));
            Assert.Equal("tagged", combo.GetCellTag(1, "Code"));
            // SetCurrentCell focuses the row and column and reports success; a handle past the
            // last row (9) returns false.
            Assert.True(combo.SetCurrentCell(2, "Price"));
            Assert.Equal(2, combo.GridView.FocusedRowHandle);
            Assert.Equal("Price", combo.GridView.FocusedColumn.FieldName);
            Assert.False(combo.SetCurrentCell(9, "Price"));
        }

        [Fact]
        public void MultiColumnComboMarksRemovesAndClearsRows()
        {
            int[] handles;
            LANRERIAMultiColumnCombo combo = Combo(out handles);
            combo.MakeRowBold(0);
            combo.MakeRowReadOnly(1, true);
            // Marking a row as a group also makes it read-only, as the next assertions show.
            combo.MarkRowAsGroup(2);
            Assert.True(combo.RowTags[0].IsBold);
            Assert.True(combo.RowTags[1].IsReadOnly);
            Assert.True(combo.RowTags[2].IsGroup && combo.RowTags[2].IsReadOnly);
            Assert.True(combo.SetCellReadOnly(0, "Code", true));
            // An unknown column name returns false and does not throw.
            Assert.False(combo.SetCellReadOnly(0, "Missing", true));
            // RemoveRow drops the grid row and its RowTags entry under key 2.
            combo.RemoveRow(2);
            Assert.Equal(2, combo.GridView.RowCount);
            Assert.False(combo.RowTags.ContainsKey(2));
            // After ClearGridData(0), handle 0 holds "B02", so "A01" is no longer the first row.
            // Passing true as well empties both the rows and RowTags.
            combo.ClearGridData(0);
            Assert.Equal("B02", combo.GridView.GetRowCellValue(0, "Code"));
            combo.ClearGridData(0, true);
            Assert.Equal(0, combo.GridView.RowCount);
            Assert.Empty(combo.RowTags);
            // ResetGrid goes further and removes the columns too.
            combo.ResetGrid();
            Assert.Empty(combo.GridView.Columns);
            LANRERIAGridViewComboBoxColumn kinds = new LANRERIAGridViewComboBoxColumn();
            // FillCombobox takes the enum's names as items and sets HideTextEditor on the combo.
            LANRERIAMultiColumnCombo.FillCombobox(typeof(Kind), kinds);
            Assert.Equal(new object[] { "Goods", "Service" }, kinds.Items);
            Assert.Equal(TextEditStyles.HideTextEditor, kinds.TextEditStyle);
        }

        /// <summary>
        /// Binding the table makes MainView a GridView whose columns can be found by the table's
        /// field names.
        /// </summary>
        private static GridView ViewOf(DataTable table, out GridControl grid)
        {
            grid = new GridControl();
            grid.DataSource = table;
            return (GridView)grid.MainView;
        }

        [Fact]
        public void DecimalColumnsFormatByCurrencyOrDecimals()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Amount", typeof(double));
            table.Rows.Add(1250.5);
            GridControl grid;
            GridView view = ViewOf(table, out grid);
            LANRERIAGridViewDecimalColumn amount = new LANRERIAGridViewDecimalColumn();
            amount.ColumnDetail = new LANRERIAGridViewDecimalColumn.DecimalColumnDetail();
            // With BaseCurrency, 1250.5 is shown with a currency symbol, a thousands separator and
            // two decimals.
            amount.ColumnDetail.SubType = LANRERIAGridViewDecimalColumn.SubColumnType.BaseCurrency;
            view.Columns["Amount"].ColumnEdit = amount;
            Assert.Equal("$1,250.50", view.GetRowCellDisplayText(0, "Amount"));
            // Switching to Numeric with DecimalDigit 3 changes both the display text and the edit
            // mask to N3.
            amount.ColumnDetail.SubType = LANRERIAGridViewDecimalColumn.SubColumnType.Numeric;
            amount.ColumnDetail.DecimalDigit = 3;
            Assert.Equal("1,250.500", view.GetRowCellDisplayText(0, "Amount"));
            Assert.Equal("N3", amount.Mask.EditMask);

            // Registers a one-decimal format under a new Guid in the shared UnitFormatDefinition
            // table. The fresh Guid keeps this entry from clashing with any other.
            Guid unit = Guid.NewGuid();
            NumberFormatInfo unitFormat = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
            unitFormat.NumberDecimalDigits = 1;
            LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.UnitFormatDefinition[unit] = unitFormat;
            // With a dependent column set, the format is taken from the row tag's "Unit" cell.
            // That cell holds the Guid registered above.
            amount.ColumnDetail.DependentFormatColumnName = "Unit";
            LANRERIAGridRowTagItem tag = new LANRERIAGridRowTagItem();
            tag["Unit"] = unit;
            // The initial display text "x" is replaced by ApplyCustomFormatToCell, and 1250.55 is
            // rounded to one decimal as "1,250.6".
            CustomColumnDisplayTextEventArgs e = new CustomColumnDisplayTextEventArgs(view.Columns["Amount"], 1250.55, "x", 0, 0);
            amount.ApplyCustomFormatToCell(e, tag);
            Assert.Equal("1,250.6", e.DisplayText);
        }

        [Fact]
        public void DateTimeCheckAndButtonColumnsShowTheirFormats()
        {
            LANRERIAGridViewDateColumn date = new LANRERIAGridViewDateColumn();
            date.ColumnDetail = new LANRERIAGridViewDateColumn.DateColumnDetail();
            // A new DateColumnDetail gives the dd/MM/yyyy display format.
            Assert.Equal("dd/MM/yyyy", date.DisplayFormat.FormatString);
            date.ColumnDetail.DateSeperator = LANRERIADateMaskSeperator.Dash;
            date.ColumnDetail.DateType = LANRERIADateTimeType.DayMonthYear;
            // Dash separator with DayMonthYear shows day, month and two-digit year joined by
            // dashes.
            Assert.Equal("05-11-26", date.GetDisplayText(new DateTime(2026, 11, 5)));
            // LANRERIAConvert.DBMinimumDate is shown as an empty cell, not as a date.
            Assert.Equal(string.Empty, date.GetDisplayText(LANRERIAConvert.DBMinimumDate));
            LANRERIAGridViewTimeColumn time = new LANRERIAGridViewTimeColumn();
            time.ColumnDetail = new LANRERIAGridViewTimeColumn.TimeColumnDetail();
            time.ColumnDetail.TimeType = LANRERIADateTimeType.HoursAndMinunes24;
            // HoursAndMinunes24 shows a 24-hour time without seconds.
            Assert.Equal("14:30", time.GetDisplayText(new DateTime(2026, 1, 1, 14, 30, 0)));
            // A non-time type here leaves the display format as "hh:mm tt".
            time.ColumnDetail.TimeType = LANRERIADateTimeType.DayMonthYear;
            Assert.Equal("hh:mm tt", time.DisplayFormat.FormatString);
            LANRERIAGridViewCheckBoxColumn check = new LANRERIAGridViewCheckBoxColumn();
            // IsChecked reads 1 as checked and 0 as unchecked.
            Assert.True(check.IsChecked(1) && !check.IsChecked(0));
            LANRERIAGridViewLabelWithButtonColumn label = new LANRERIAGridViewLabelWithButtonColumn();
            LANRERIAGridViewLabelWithButtonColumn.LabelWithButtonColumnDetail labelDetail = new LANRERIAGridViewLabelWithButtonColumn.LabelWithButtonColumnDetail();
            labelDetail.ButtonCaption = "Go";
            label.ColumnDetail = labelDetail;
            // The detail's ButtonCaption becomes the caption of the column's only button, and
            // typing is disabled.
            Assert.Equal("Go", label.Buttons.Single().Caption);
            Assert.Equal(TextEditStyles.DisableTextEditor, label.TextEditStyle);
            LANRERIAGridViewPopupContainerColumn popup = new LANRERIAGridViewPopupContainerColumn();
            LANRERIAGridViewPopupContainerColumn.PopupContainerColumnDetail popupDetail = new LANRERIAGridViewPopupContainerColumn.PopupContainerColumnDetail();
            // Giving the popup column a ButtonImage makes its first button a Glyph button.
            popupDetail.ButtonImage = new Bitmap(8, 8);
            popup.ColumnDetail = popupDetail;
            Assert.Equal(ButtonPredefines.Glyph, popup.Buttons[0].Kind);
            Assert.True(new LANRERIAGridViewMemoBoxColumn().WordWrap);
            Assert.Equal(PictureSizeMode.Stretch, new LANRERIAGridViewImageColumn().SizeMode);
        }

        /// <summary>
        /// Each column gets a different LANRERIA repository item. The grid is then shown and each
        /// cell's editor is opened to check which concrete editor appears and how it behaves.
        /// </summary>
        [Fact]
        public void GridCreatesTheRegisteredEditorsForTheColumns()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Amount", typeof(double));
            table.Columns.Add("Item", typeof(string));
            table.Columns.Add("Kind", typeof(string));
            table.Columns.Add("Action", typeof(string));
            table.Columns.Add("Pick", typeof(string));
            table.Columns.Add("Photo", typeof(Image));
            table.Rows.Add(12.5, "A", "Goods", "Open", "-", new Bitmap(8, 8));
            GridControl grid;
            GridView view = ViewOf(table, out grid);
            view.Columns["Amount"].ColumnEdit = new LANRERIAGridViewDecimalColumn();
            view.Columns["Item"].ColumnEdit = new LANRERIAGridViewMultiComboBoxColumn();
            LANRERIAGridViewComboBoxColumn kind = new LANRERIAGridViewComboBoxColumn();
            kind.Items.AddRange(new object[] { "Goods", "Service" });
            view.Columns["Kind"].ColumnEdit = kind;
            LANRERIAGridViewLabelWithButtonColumn action = new LANRERIAGridViewLabelWithButtonColumn();
            action.ColumnDetail = new LANRERIAGridViewLabelWithButtonColumn.LabelWithButtonColumnDetail();
            view.Columns["Action"].ColumnEdit = action;
            LANRERIAGridViewPopupContainerColumn pick = new LANRERIAGridViewPopupContainerColumn();
            pick.PopupControl = new DevExpress.XtraEditors.PopupContainerControl();
            view.Columns["Pick"].ColumnEdit = pick;
            view.Columns["Photo"].ColumnEdit = new LANRERIAGridViewImageColumn();
            Form form = Ui.Show(grid);
            view.SelectCell(0, view.Columns["Kind"]);
            view.ShowEditor();
            // The plain combo column opens as a drop-down list, so free text cannot be typed.
            Assert.Equal(ComboBoxStyle.DropDownList, Assert.IsType<DevExpress.XtraEditors.ComboBoxEdit>(view.ActiveEditor).DropDownStyle);
            view.SelectCell(0, view.Columns["Action"]);
            view.ShowEditor();
            // The label-with-button column opens a read-only text editor.
            Assert.True(((TextBox)view.ActiveEditor).ReadOnly);
            view.SelectCell(0, view.Columns["Pick"]);
            view.ShowEditor();
            // F4 opens the popup container. Its host is the PopupControl's parent.
            Ui.KeyDown(view.ActiveEditor, Keys.F4);
            Control popup = pick.PopupControl.Parent;
            Assert.True(popup.Visible);
            // ProcessDialogKey is non-public on ToolStripDropDown, so reflection is used to send
            // Return to the popup host the way a key press would. Return closes the popup.
            typeof(ToolStripDropDown).GetMethod("ProcessDialogKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(popup, new object[] { Keys.Return });
            Assert.False(popup.Visible);
            view.HideEditor();
            // Hiding the editor leaves the shared PopupControl alive, so the column can open it
            // again.
            Assert.False(pick.PopupControl.IsDisposed);
            view.SelectCell(0, view.Columns["Photo"]);
            view.ShowEditor();
            // No editor opens on the image column.
            Assert.Null(view.ActiveEditor);
            view.SelectCell(0, view.Columns["Amount"]);
            view.ShowEditor();
            Assert.IsType<LANRERIAGridViewCalcEdit>(view.ActiveEditor);
            // The decimal column opens a LANRERIAGridViewCalcEdit showing the raw value 12.5.
            Assert.Equal("12.5", view.ActiveEditor.Text);
            // Text typed with a thousands separator is parsed on CloseEditor and saved as 1020.5.
            view.ActiveEditor.Text = "1,020.5";
            view.CloseEditor();
            Assert.Equal(1020.5, view.GetRowCellValue(0, "Amount"));
            view.SelectCell(0, view.Columns["Item"]);
            view.ShowEditor();
            // The multi-combo column opens a LANRERIAGridViewGridLookUpEdit.
            Assert.IsType<LANRERIAGridViewGridLookUpEdit>(view.ActiveEditor);
            view.HideEditor();
            form.Dispose();
        }

        /// <summary>
        /// One column has a button handler that records the caption plus the focused row handle.
        /// The other column has no handler. Clicks land near a cell's right edge (on the button) or
        /// further left (on the label).
        /// </summary>
        [Fact]
        public void LabelWithButtonCellsPressTheirButtonWithOneClick()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Action", typeof(string));
            table.Columns.Add("Plain", typeof(string));
            for (int i = 0; i < 3; i++)
            {
                table.Rows.Add("Open " + i, "-");
            }
            GridControl grid;
            GridView view = ViewOf(table, out grid);
            List<string> pressed = new List<string>();
            LANRERIAGridViewLabelWithButtonColumn action = new LANRERIAGridViewLabelWithButtonColumn();
            LANRERIAGridViewLabelWithButtonColumn.LabelWithButtonColumnDetail detail = new LANRERIAGridViewLabelWithButtonColumn.LabelWithButtonColumnDetail();
            detail.ButtonCaption = "Go";
            // FocusedRowHandle is read inside the handler, so the recorded text shows that the
            // click moved focus to its row before the button fired.
            detail.ButtonClickHandler = (sender, e) => pressed.Add(e.Button.Caption + view.FocusedRowHandle);
            action.ColumnDetail = detail;
            view.Columns["Action"].ColumnEdit = action;
            LANRERIAGridViewLabelWithButtonColumn plain = new LANRERIAGridViewLabelWithButtonColumn();
            plain.ColumnDetail = new LANRERIAGridViewLabelWithButtonColumn.LabelWithButtonColumnDetail();
            view.Columns["Plain"].ColumnEdit = plain;
            // A fixed grid size keeps the column and row bounds that the click lambda reads
            // stable.
            grid.Size = new Size(400, 200);
            Form form = Ui.Show(grid);
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo info = (DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo)view.GetViewInfo();
            // Raises OnMouseDown at fromRight pixels inside the column's right edge and 5 pixels
            // below the row's top, using the layout from GetViewInfo.
            Action<int, string, int> click = (row, column, fromRight) => Ui.Raise(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1,
                info.ColumnsInfo[view.Columns[column]].Bounds.Right - fromRight, info.RowsInfo.Single(r => r.RowHandle == row).Bounds.Top + 5, 0));
            click(0, "Action", 5);
            click(2, "Action", 5);
            // Clicking 40 pixels from the right misses the button, and the Plain column records
            // nothing. Only the two 5-pixel clicks on Action are listed.
            click(1, "Action", 40);
            click(1, "Plain", 5);
            Assert.Equal(new[] { "Go0", "Go2" }, pressed);
            // Clicking row 0 again records "Go0" and leaves an editor open. Clicking that editor's
            // own Button records a second "Go0".
            click(0, "Action", 5);
            view.ActiveEditor.Controls.OfType<Button>().Single().PerformClick();
            Assert.Equal(new[] { "Go0", "Go2", "Go0", "Go0" }, pressed);
            view.CloseEditor();
            // Pressing the button does not change the cell's text.
            Assert.Equal("Open 0", view.GetRowCellValue(0, "Action"));
            form.Dispose();
        }

        [Fact]
        public void MultiComboDropDownPicksTheFocusedRowWithItsCloseUpKey()
        {
            // The drop-down lists three codes, and the edited cell starts at the first one, A01.
            DataTable codes = new DataTable();
            codes.Columns.Add("Code", typeof(string));
            foreach (string code in new[] { "A01", "B02", "C03" })
            {
                codes.Rows.Add(code);
            }
            DataTable table = new DataTable();
            table.Columns.Add("Item", typeof(string));
            table.Rows.Add("A01");
            GridControl grid;
            GridView view = ViewOf(table, out grid);
            LANRERIAGridViewMultiComboBoxColumn item = new LANRERIAGridViewMultiComboBoxColumn();
            item.DataSource = codes;
            item.DisplayMember = "Code";
            view.Columns["Item"].ColumnEdit = item;
            Form form = Ui.Show(grid);
            view.SelectCell(0, view.Columns["Item"]);
            // Each pass opens the drop-down with F4, then sends Down and the close key to the
            // popup host through the non-public ProcessDialogKey.
            foreach (Keys closeKey in new[] { Keys.Return, Keys.Escape })
            {
                view.ShowEditor();
                Ui.KeyDown(view.ActiveEditor, Keys.F4);
                Control popup = ((DevExpress.XtraEditors.GridLookUpEdit)view.ActiveEditor).Properties.View.GridControl.Parent;
                foreach (Keys key in new[] { Keys.Down, closeKey })
                {
                    typeof(ToolStripDropDown).GetMethod("ProcessDialogKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(popup, new object[] { key });
                }
                Assert.False(popup.Visible);
                view.CloseEditor();
                // In the Return pass, Down moves from A01 to B02 and Return takes B02. The cell
                // already holds B02 when the Escape pass starts, so the same expected value means
                // Escape leaves the cell as it was.
                Assert.Equal("B02", view.GetRowCellValue(0, "Item"));
            }
            form.Dispose();
        }

        [Fact]
        public void RowTagsRoundTripThroughXml()
        {
            Dictionary<Guid, LANRERIAGridRowTagItem> tags = new Dictionary<Guid, LANRERIAGridRowTagItem>();
            Guid key = Guid.NewGuid();
            // The test later expects this tag to come back predefined and editable, not a group
            // and not read-only.
            LANRERIAGridRowTagItem tag = new LANRERIAGridRowTagItem(LANRERIAGridRowStatus.New, 7, 1, true);
            tag.IsBold = true;
            tag["Qty"] = 3;
            tag["Name"] = "Apples";
            // A Panel value is not written out, so it reads back as null.
            tag["Panel"] = new Panel();
            // The other cell values cover int, string, Guid, double, bool and DateTime, and each
            // must read back with the same type and value.
            Guid item = Guid.NewGuid();
            DateTime due = new DateTime(2026, 10, 2, 14, 30, 0);
            tag["Item"] = item;
            tag["Price"] = 2.5;
            tag["Done"] = true;
            tag["Due"] = due;
            ((List<string>)typeof(LANRERIAGridRowTagItem).GetField("ReadOnlyCells", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .GetValue(tag)).Add("Price");
            tags.Add(key, tag);
            // SerializeGridRowTags writes into an element the caller has already opened, so toXml
            // wraps its output in a Grid root element.
            Func<Dictionary<Guid, LANRERIAGridRowTagItem>, string> toXml = rows =>
            {
                StringWriter text = new StringWriter();
                using (XmlWriter writer = XmlWriter.Create(text))
                {
                    writer.WriteStartElement("Grid");
                    LANRERIAGridRowTagItem.SerializeGridRowTags(writer, rows);
                    writer.WriteEndElement();
                }
                return text.ToString();
            };
            string xml = toXml(tags);
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            Dictionary<Guid, LANRERIAGridRowTagItem> read = new Dictionary<Guid, LANRERIAGridRowTagItem>();
            // Reading starts from the Grid root element and adds the tags to the given dictionary
            // under their keys.
            LANRERIAGridRowTagItem.DeSerializeGridRowTags(document.DocumentElement, read);
            LANRERIAGridRowTagItem back = read[key];
            Assert.True(back.IsPredefined && back.IsEditable && back.IsBold);
            Assert.False(back.IsGroup || back.IsReadOnly);
            Assert.Equal(3, back["Qty"]);
            Assert.Equal("Apples", back["Name"]);
            Assert.Null(back["Panel"]);
            Assert.Equal(item, back["Item"]);
            Assert.Equal(2.5, back["Price"]);
            Assert.Equal(true, back["Done"]);
            Assert.Equal(due, back["Due"]);
            // Writing the read tags again gives identical XML, so the round trip loses nothing it
            // wrote.
            Assert.Equal(xml, toXml(read));
            document.LoadXml("<Grid />");
            // Reading an empty Grid adds nothing and does not clear read, which still holds the
            // one tag.
            LANRERIAGridRowTagItem.DeSerializeGridRowTags(document.DocumentElement, read);
            Assert.Single(read);
        }

        /// <summary>
        /// Shows the control at 300x200, renders it to a bitmap, then disposes the hosting form.
        /// </summary>
        private static Bitmap Draw(Control control)
        {
            Form form = Ui.Show(control);
            control.Size = new Size(300, 200);
            Bitmap bitmap = new Bitmap(300, 200);
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, 300, 200));
            form.Dispose();
            return bitmap;
        }

        [Fact]
        public void DataGridDrawsLinesInTheEmptyAreaBelowTheRows()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Code", typeof(string));
            table.Rows.Add("A");
            LANRERIADataGridControl grid = new LANRERIADataGridControl();
            grid.DataSource = table;
            // LANRERIADataGridControl creates a LANRERIADataGridView with its own painter.
            Assert.IsType<LANRERIADataGridView>(grid.GridView);
            Assert.IsType<LANRERIADataGridViewPainter>(grid.GridView.Painter);
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo info;
            Bitmap lined = Draw(grid);
            info = (DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo)grid.GridView.GetViewInfo();
            Rectangle empty = info.ViewRects.EmptyRows;
            // With a single row, the area below it is empty. One minimum row height below its top,
            // 5 pixels in, the custom painter draws a ControlLight line.
            int lineY = empty.Top + info.MinRowHeight;
            Assert.Equal(SystemColors.ControlLight.ToArgb(), lined.GetPixel(empty.Left + 5, lineY).ToArgb());
            GridControl plain = new GridControl();
            plain.DataSource = table;
            Bitmap bare = Draw(plain);
            // A plain GridControl of the same size, bound to the same table, is sampled at the
            // same point and shows only the window colour there.
            Assert.Equal(SystemColors.Window.ToArgb(), bare.GetPixel(empty.Left + 5, lineY).ToArgb());
            // Asking for the banded view by its name constant gives a view with the banded
            // painter.
            LANRERIADataBandedGridView banded = (LANRERIADataBandedGridView)grid.CreateView(LANRERIADataBandedGridView.BANDED_GRID_VIEW_NAME);
            Assert.IsType<LANRERIADataBandedGridViewPainter>(banded.Painter);
        }

        [Fact]
        public void UtilityConvertsAlignmentsAndSizesTheListView()
        {
            // Right maps to Far, bottom-centre to Center, and top-left to Near. Center maps back
            // to Windows Center.
            Assert.Equal(HorzAlignment.Far, LANRERIAUserControlUtility.GetDevXAlignForWindowsAlign(HorizontalAlignment.Right));
            Assert.Equal(HorzAlignment.Center, LANRERIAUserControlUtility.GetDevXAlignForWindowsAlign(ContentAlignment.BottomCenter));
            Assert.Equal(HorzAlignment.Near, LANRERIAUserControlUtility.GetDevXAlignForWindowsAlign(ContentAlignment.TopLeft));
            Assert.Equal(HorizontalAlignment.Center, LANRERIAUserControlUtility.GetWindowsAlignForDevExpressAlign(HorzAlignment.Center));
            ListView list = new ListView();
            int minimum;
            // SetListViewHeight returns a height and also gives a minimum through its out
            // parameter; for these arguments both are 80.
            Assert.Equal(80, LANRERIAUserControlUtility.SetListViewHeight(list, 10, 3, out minimum));
            Assert.Equal(80, minimum);
        }

        [Fact]
        public void ExportToFileWritesTheGridAndTheTreeAfterTheSaveDialog()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Code", typeof(string));
            table.Columns.Add("Price", typeof(double));
            // "A,1" holds a comma, so the CSV export must quote it.
            table.Rows.Add("A,1", 2.5);
            LANRERIADataGridControl grid = new LANRERIADataGridControl();
            grid.DataSource = table;
            Form form = Ui.Show(grid);
            string csv = Ui.TempFile(".csv");
            bool written = false;
            // Ui.SaveAs runs the export and answers its save dialog with the temp path.
            // ExportToFile returns whether it wrote the file.
            Ui.SaveAs(() => written = LANRERIAUserControlUtility.ExportToFile(grid, LANRERIAGridContextMenu.ExportToCSV), csv);
            Assert.True(written);
            Assert.Equal(new[] { "Code,Price", "\"A,1\",2.5" }, File.ReadAllLines(csv));
            // The export leaves OptionsPrint.AutoWidth switched on for the grid.
            Assert.True(grid.GridView.OptionsPrint.AutoWidth);
            string xlsx = Ui.TempFile(".xlsx");
            Ui.SaveAs(() => LANRERIAUserControlUtility.ExportToFile(grid, LANRERIAGridContextMenu.ExportToExcel), xlsx);
            // An .xlsx file is a ZIP package, so it starts with "PK".
            Assert.Equal("PK", File.ReadAllText(xlsx).Substring(0, 2));
            // Cancelling the dialog makes ExportToFile return false.
            Ui.WithModal(() => written = LANRERIAUserControlUtility.ExportToFile(grid, LANRERIAGridContextMenu.ExportToPDF), dialog => dialog.CancelButton.PerformClick());
            Assert.False(written);

            // The report tree comes with a level indent of 12 and editing turned off.
            LANRERIAReportTreeView tree = LANRERIAUserControlUtility.CreateTreeviewObjectForReport();
            Assert.Equal(12, tree.TreeLevelWidth);
            Assert.False(tree.OptionsBehavior.Editable);
            tree.Nodes.Add("North").Nodes.Add("Alba");
            string pdf = Ui.TempFile(".pdf");
            Ui.SaveAs(() => LANRERIAUserControlUtility.ExportToFile(tree, LANRERIAGridContextMenu.ExportToPDF), pdf);
            Assert.StartsWith("%PDF", File.ReadAllText(pdf));
            string treeCsv = Ui.TempFile(".csv");
            Ui.SaveAs(() => LANRERIAUserControlUtility.ExportToFile(tree, LANRERIAGridContextMenu.ExportToCSV), treeCsv);
            // In the tree's CSV output, the child node is indented two spaces under its parent.
            Assert.Equal(new[] { "North", "  Alba" }, File.ReadAllLines(treeCsv));
            Assert.Equal("mainPivotChart", LANRERIAUserControlUtility.CreatePivotviewObjectForReport().Name);
            form.Dispose();
        }
    }
}
