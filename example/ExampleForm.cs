/*
 * Builds a five-tab window of library controls and reports what they do in a status label docked
 * at the bottom. The constructor builds each tab page through its own Create...Page method and
 * subscribes to a static label-edit event, which Dispose removes again. Every handler writes
 * through ShowStatus, the one path by which the pages report back. The report tab keeps its report
 * view and the last saved layout in fields, so its buttons can rebuild the report and restore that
 * layout. The other pages keep their state in locals captured by their handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using LANRERIASoftUtility;

namespace JalroNix.Example
{
    /// <summary>
    /// One page of controls per family: entry controls, grids, the report, the chart and the containers.
    /// Each job of the library can be started from here; what the controls report shows in the status line.
    /// </summary>
    public class ExampleForm : LANRERIAForm
    {
        /// <summary>
        /// The member names double as the texts the Kind column offers: FillCombobox receives this
        /// type, and the sample order rows store "Goods" and "Service", which match these names
        /// exactly.
        /// </summary>
        private enum ItemKind
        {
            Goods,
            Service
        }

        private readonly LANRERIALabel lblStatus = new LANRERIALabel();
        private readonly LANRERIATabControl tabMain = new LANRERIATabControl();
        /// <summary>
        /// Assigned once in CreateReportPage, before the first GenerateReport call; GenerateReport
        /// and every report button use it, so none of them may run before that assignment.
        /// </summary>
        private LANRERIAReportGridView m_Report;
        /// <summary>
        /// Null until Save layout is pressed; each save replaces it with a new stream, and Restore
        /// layout does nothing while it is still null.
        /// </summary>
        private MemoryStream m_ReportLayout;

        public ExampleForm()
        {
            Name = "ExampleForm";
            Text = "JalroNix controls";
            Size = new Size(1080, 700);
            lblStatus.Dock = DockStyle.Bottom;
            lblStatus.AutoSize = false;
            lblStatus.Height = 22;
            lblStatus.Text = "Ready";
            tabMain.Dock = DockStyle.Fill;
            tabMain.TabPages.Add(CreateEntryPage());
            tabMain.TabPages.Add(CreateGridPage());
            tabMain.TabPages.Add(CreateReportPage());
            tabMain.TabPages.Add(CreateChartPage());
            tabMain.TabPages.Add(CreateContainerPage());
            // The Fill tab control is added before the Bottom-docked status label because WinForms
            // lays out docked children from the last added to the first, so the label claims its
            // 22 pixels before the tabs fill what remains.
            Controls.Add(tabMain);
            Controls.Add(lblStatus);
            // The event is static, so its invocation list holds a reference to this form for as
            // long as the handler stays attached; Dispose detaches it so the form can be
            // collected.
            LANRERIALabel.EditLabelStringGlobalEvent += LabelStringEdited;
        }

        private void LabelStringEdited(object sender, LANRERIALabel.LabelEditEvent e)
        {
            ShowStatus("Label changed from '" + e.OldString + "' to '" + e.NewString + "'");
        }

        protected override void Dispose(bool disposing)
        {
            // Only the disposing path touches the static event; on the finalizer path, with
            // disposing false, other managed objects must not be used.
            if (disposing)
            {
                LANRERIALabel.EditLabelStringGlobalEvent -= LabelStringEdited;
            }
            base.Dispose(disposing);
        }

        private void ShowStatus(string text)
        {
            lblStatus.Text = text;
        }

        private static LANRERIATabItem NewPage(string name, string text)
        {
            LANRERIATabItem page = new LANRERIATabItem();
            page.Name = name;
            page.Text = text;
            return page;
        }

        /// <summary>
        /// Docked Fill so the caption takes its whole table cell; callers that stack it elsewhere
        /// set Dock again, as the total-price label does.
        /// </summary>
        private static LANRERIALabel NewLabel(string text)
        {
            LANRERIALabel label = new LANRERIALabel();
            label.Text = text;
            label.Dock = DockStyle.Fill;
            return label;
        }

        /// <summary>
        /// The click handler is attached here, so each button is ready when returned; AutoSize lets
        /// it grow to fit its caption.
        /// </summary>
        private static LANRERIAButton NewButton(string text, EventHandler click)
        {
            LANRERIAButton button = new LANRERIAButton();
            button.Text = text;
            button.AutoSize = true;
            button.Click += click;
            return button;
        }

        #region Entry controls

        /// <summary>
        /// Lays out sixteen caption and control pairs in a four-column table, then adds a row of
        /// buttons and an editable caption.
        /// </summary>
        private LANRERIATabItem CreateEntryPage()
        {
            LANRERIATabItem page = NewPage("pageEntry", "Entry");
            LANRERIATableLayoutPanel table = new LANRERIATableLayoutPanel();
            table.Dock = DockStyle.Top;
            // 290 pixels leaves room for the nine 30-pixel rows that AddEntry creates (270
            // pixels); the four column widths add up to 740.
            table.Height = 290;
            table.ColumnCount = 4;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 260F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 260F));

            LANRERIATextBox txtText = new LANRERIATextBox();
            LANRERIATextBox txtNumber = new LANRERIATextBox();
            txtNumber.InputType = LANRERIATextBox.LANRERIATextType.Numeric;
            txtNumber.VisibleDecimalDigits = 2;
            txtNumber.AllowNegative = true;
            LANRERIATextBox txtAmount = new LANRERIATextBox();
            txtAmount.InputType = LANRERIATextBox.LANRERIATextType.BaseCurrency;
            LANRERIATextBox txtDebitCredit = new LANRERIATextBox();
            txtDebitCredit.InputType = LANRERIATextBox.LANRERIATextType.DebitCredit;
            txtDebitCredit.ClearText();
            LANRERIATextBox txtReceiptIssue = new LANRERIATextBox();
            txtReceiptIssue.InputType = LANRERIATextBox.LANRERIATextType.ReceiptIssue;
            txtReceiptIssue.ClearText();
            LANRERIATextBox txtEmail = new LANRERIATextBox();
            txtEmail.InputType = LANRERIATextBox.LANRERIATextType.Email;
            LANRERIAErrorProvider errorProvider = new LANRERIAErrorProvider();
            // The handler reports e.Cancel as it stands when the handler runs: it sets the message
            // only if validation was cancelled before it, and otherwise passes the empty string in
            // place of a message.
            txtEmail.Validating += delegate(object sender, System.ComponentModel.CancelEventArgs e)
            {
                errorProvider.SetError(txtEmail, e.Cancel ? "Not a valid email address" : string.Empty);
            };
            LANRERIATextBox txtPassword = new LANRERIATextBox();
            txtPassword.IsPassWordTextBox = true;
            LANRERIADate dtDate = new LANRERIADate();
            // The date box starts from the server date held in the setup variables, while the time
            // box below starts from the local clock.
            dtDate.Date = LANRERIAUserControlDefaultConstants.SetupVariables.ServerDate;
            dtDate.ValueChanged += delegate { ShowStatus("Date changed to " + dtDate.Date.ToShortDateString()); };
            LANRERIADate dtTime = new LANRERIADate();
            dtTime.DateMaskType = LANRERIADateTimeType.Clk24;
            dtTime.Date = DateTime.Now;
            LANRERIATextCal txtFormula = new LANRERIATextCal();
            txtFormula.Add("Qty", "Quantity");
            txtFormula.Add("Rate", "Rate");
            txtFormula.Add("Discount", "Discount");
            LANRERIAMultiLineTextBox txtNotes = new LANRERIAMultiLineTextBox();
            txtNotes.Height = 40;
            LANRERIANumericUpDown numQuantity = new LANRERIANumericUpDown();
            LANRERIACheckBox chkActive = new LANRERIACheckBox();
            chkActive.Properties.Caption = "Active";
            // StringValue and IntValue are shown side by side, so both forms of the checked state
            // can be compared in the status line.
            chkActive.CheckedChanged += delegate { ShowStatus("Active: " + chkActive.StringValue() + " / " + chkActive.IntValue()); };
            LANRERIAHyperLink lnkSite = new LANRERIAHyperLink();
            lnkSite.Text = "www.example.com";
            LANRERIAComboBox cmbLanguage = new LANRERIAComboBox();
            cmbLanguage.Properties.Items.AddRange(new object[] { "English", "French", "Vietnamese" });
            LANRERIATextBox txtSpare = new LANRERIATextBox();

            // Each call gives the row and the caption's column; the control goes one column to the
            // right, so columns 0 and 2 hold captions and 1 and 3 hold controls. Rows 7 and 8 use
            // only the left pair.
            AddEntry(table, 0, 0, "Text", txtText);
            AddEntry(table, 0, 2, "Number", txtNumber);
            AddEntry(table, 1, 0, "Amount", txtAmount);
            AddEntry(table, 1, 2, "Dr / Cr", txtDebitCredit);
            AddEntry(table, 2, 0, "Receipt / Issue", txtReceiptIssue);
            AddEntry(table, 2, 2, "Email", txtEmail);
            AddEntry(table, 3, 0, "Password", txtPassword);
            AddEntry(table, 3, 2, "Date", dtDate);
            AddEntry(table, 4, 0, "Time", dtTime);
            AddEntry(table, 4, 2, "Formula", txtFormula);
            AddEntry(table, 5, 0, "Notes", txtNotes);
            AddEntry(table, 5, 2, "Quantity", numQuantity);
            AddEntry(table, 6, 0, "Status", chkActive);
            AddEntry(table, 6, 2, "Web site", lnkSite);
            AddEntry(table, 7, 0, "Language", cmbLanguage);
            AddEntry(table, 8, 0, "Spare", txtSpare);
            // Set after all entries: by now AddEntry has added one row style per row index up to
            // 8, which gives nine styles for these nine rows.
            table.RowCount = 9;
            txtFormula.SetListViewParent(page);

            LANRERIASplitButton btnSplit = new LANRERIASplitButton();
            btnSplit.Text = "Print";
            btnSplit.Width = 100;
            // One handler serves both menu items, so the sender, cast to a DevExpress menu item,
            // is what tells them apart; the status shows its Tag.
            EventHandler splitClick = delegate(object sender, EventArgs e)
            {
                ShowStatus("Split button item: " + ((DevExpress.Utils.Menu.DXMenuItem)sender).Tag);
            };
            btnSplit.AddNewButton("Print preview", splitClick, "Preview");
            btnSplit.AddNewButton("Print to PDF", splitClick, "PDF");
            LANRERIAButton btnCancel = NewButton("Cancel", delegate { ShowStatus("Cancel pressed, date not validated"); });
            btnCancel.ButtonType = LANRERIAButton.LANRERIAButtonType.Cancel;
            LANRERIAButton btnMessage = NewButton("Message box", delegate
            {
                DialogResult result = LANRERIAMessageBox.Show("Save the changes?", "JalroNix", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                ShowStatus("Message box answered " + result);
            });
            ExampleDetail detail = new ExampleDetail();
            // Declared and set to null first because the anonymous method reads btnDetail, and C#
            // rejects reading a variable inside its own initializer as unassigned; the delegate
            // runs only on click, after the assignment.
            LANRERIAButton btnDetail = null;
            // MdiParent as LANRERIAForm gives null when the form has no MDI parent or a parent of
            // another type; Program sets a LANRERIAForm as the parent.
            btnDetail = NewButton("Detail dialog", delegate { detail.ShowAsDialog(btnDetail, MdiParent as LANRERIAForm, this); });
            LANRERIAButton btnCollapse = NewButton("Hide spare row", delegate
            {
                // Hides the spare box, then removes blank rows from the table; row style 8 is the
                // spare row because AddEntry placed it at row 8, so the status reports that row's
                // height after the removal.
                txtSpare.LANRERIAVisibility = false;
                table.RemoveBlankRow();
                ShowStatus("Spare row height: " + table.RowStyles[8].Height);
            });
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Top;
            buttons.Height = 36;
            buttons.Controls.AddRange(new Control[] { btnSplit, btnCancel, btnMessage, btnDetail, btnCollapse });

            LANRERIALabel lblEditable = new LANRERIALabel();
            lblEditable.Text = "Double-click this label to change its caption";
            lblEditable.StringID = "ExampleCaption";
            lblEditable.Dock = DockStyle.Top;
            // All three are docked Top, and docking runs from the last added control backwards, so
            // the table ends up at the top edge, the buttons below it and the editable label below
            // them.
            page.Controls.Add(lblEditable);
            page.Controls.Add(buttons);
            page.Controls.Add(table);
            return page;
        }

        /// <summary>
        /// Places a caption label and its control side by side in one row, first making sure that
        /// row has a fixed-height style.
        /// </summary>
        private static void AddEntry(LANRERIATableLayoutPanel table, int row, int column, string caption, Control control)
        {
            // Adds 30-pixel absolute rows until index row exists: with two styles and row 4, it
            // adds styles 2, 3 and 4, leaving five. A row that already exists adds nothing, so
            // both pairs of a row share one style.
            while (table.RowStyles.Count <= row)
            {
                table.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            }
            LANRERIALabel label = NewLabel(caption);
            control.Dock = DockStyle.Fill;
            table.Controls.Add(label, column, row);
            table.Controls.Add(control, column + 1, row);
            // Only controls that implement IFCAUserControl get their caption label attached; any
            // other control just has its label in the neighbouring cell.
            IFCAUserControl userControl = control as IFCAUserControl;
            if (userControl != null)
            {
                userControl.ControlLabel = label;
            }
        }

        #endregion

        #region Grids

        private LANRERIATabItem CreateGridPage()
        {
            LANRERIATabItem page = NewPage("pageGrids", "Grids");
            LANRERIAMultiColumnCombo cmbItems = new LANRERIAMultiColumnCombo();
            cmbItems.Dock = DockStyle.Top;
            cmbItems.AddColumnInGrid(LANRERIAGridColumnType.TextBox, "Code", "Code", 60);
            cmbItems.AddColumnInGrid(LANRERIAGridColumnType.TextBox, "Name", "Name", 140);
            cmbItems.AddColumnInGrid(LANRERIAGridColumnType.DecimalBox, "Price", "Price", 80, false, ContentAlignment.MiddleRight);
            cmbItems.AddColumnInGrid(LANRERIAGridColumnType.CheckBox, "Active", "Active", 50);
            cmbItems.AddSerialNumberColumn();
            // Each entry holds a code, a name and a price text; the same array later fills the
            // Items table that the orders grid's Item column looks up.
            string[][] items = { new[] { "A01", "Apples", "2.5" }, new[] { "B02", "Bread", "1.75" }, new[] { "C03", "Cheese", "6.4" } };
            foreach (string[] item in items)
            {
                int rowHandle;
                // GetNewRow is keyed with the item code and hands back the DataRow to fill.
                DataRow row = cmbItems.GetNewRow(out rowHandle, item[0]);
                row["Code"] = item[0];
                row["Name"] = item[1];
                // Parsed with the invariant culture, so "1.75" reads as 1.75 even where the
                // current culture uses a comma as the decimal separator.
                row["Price"] = double.Parse(item[2], System.Globalization.CultureInfo.InvariantCulture);
                row["Active"] = 1;
            }
            // Called once all three rows exist.
            cmbItems.SetSerialNumber();
            cmbItems.MakeRowBold(0);
            // The total is read once, when the page is built, so this label does not follow later
            // edits of the prices.
            LANRERIALabel lblTotal = NewLabel("Total price: " + cmbItems.GetColumnTotal("Price")["Price"]);
            lblTotal.Dock = DockStyle.Top;

            DataTable orders = new DataTable("Orders");
            orders.Columns.Add("Price", typeof(double));
            orders.Columns.Add("Due", typeof(DateTime));
            orders.Columns.Add("At", typeof(DateTime));
            orders.Columns.Add("Done", typeof(int));
            orders.Columns.Add("Kind", typeof(string));
            orders.Columns.Add("Action", typeof(string));
            orders.Columns.Add("Pick", typeof(string));
            orders.Columns.Add("Memo", typeof(string));
            orders.Columns.Add("Photo", typeof(Image));
            orders.Columns.Add("Item", typeof(string));
            // One 16 x 16 bitmap painted steel blue serves the Photo cells of both rows; the using
            // block disposes the Graphics, while the table keeps the bitmap.
            Bitmap photo = new Bitmap(16, 16);
            using (Graphics graphics = Graphics.FromImage(photo))
            {
                graphics.Clear(Color.SteelBlue);
            }
            // Values are positional and follow the column order above: price, due date, time, done
            // flag, kind, action, pick, memo, photo and item code. The kind strings match ItemKind
            // names, and the item codes A01 and C03 appear in the Items table built below.
            orders.Rows.Add(1250.5, new DateTime(2026, 12, 24), new DateTime(2026, 12, 24, 14, 30, 0), 1, "Goods", "Open", "-", "First order", photo, "A01");
            orders.Rows.Add(80, new DateTime(2027, 1, 5), new DateTime(2027, 1, 5, 9, 0, 0), 0, "Service", "Open", "-", "Second order", photo, "C03");
            LANRERIADataGridControl gridOrders = new LANRERIADataGridControl();
            gridOrders.Dock = DockStyle.Fill;
            gridOrders.DataSource = orders;
            // The lookups by name below expect the view to hold a column for each field of the
            // bound table; each assignment swaps that column's editor for a library repository
            // item.
            DevExpress.XtraGrid.Views.Grid.GridView view = gridOrders.GridView;
            LANRERIAGridViewDecimalColumn priceColumn = new LANRERIAGridViewDecimalColumn();
            priceColumn.ColumnDetail = new LANRERIAGridViewDecimalColumn.DecimalColumnDetail();
            priceColumn.ColumnDetail.SubType = LANRERIAGridViewDecimalColumn.SubColumnType.BaseCurrency;
            view.Columns["Price"].ColumnEdit = priceColumn;
            LANRERIAGridViewDateColumn dateColumn = new LANRERIAGridViewDateColumn();
            dateColumn.ColumnDetail = new LANRERIAGridViewDateColumn.DateColumnDetail();
            view.Columns["Due"].ColumnEdit = dateColumn;
            LANRERIAGridViewTimeColumn timeColumn = new LANRERIAGridViewTimeColumn();
            timeColumn.ColumnDetail = new LANRERIAGridViewTimeColumn.TimeColumnDetail();
            view.Columns["At"].ColumnEdit = timeColumn;
            view.Columns["Done"].ColumnEdit = new LANRERIAGridViewCheckBoxColumn();
            LANRERIAGridViewComboBoxColumn kindColumn = new LANRERIAGridViewComboBoxColumn();
            // The combo's entries come from the ItemKind enum type passed here.
            LANRERIAMultiColumnCombo.FillCombobox(typeof(ItemKind), kindColumn);
            view.Columns["Kind"].ColumnEdit = kindColumn;
            LANRERIAGridViewLabelWithButtonColumn actionColumn = new LANRERIAGridViewLabelWithButtonColumn();
            LANRERIAGridViewLabelWithButtonColumn.LabelWithButtonColumnDetail actionDetail = new LANRERIAGridViewLabelWithButtonColumn.LabelWithButtonColumnDetail();
            actionDetail.ButtonCaption = "Go";
            // The row comes from the view's focused row handle at the moment of the press, not
            // from the event arguments, which carry the pressed button whose caption was set to Go
            // above.
            actionDetail.ButtonClickHandler = delegate(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
            {
                ShowStatus(e.Button.Caption + " pressed in row " + view.FocusedRowHandle);
            };
            actionColumn.ColumnDetail = actionDetail;
            view.Columns["Action"].ColumnEdit = actionColumn;
            LANRERIAGridViewPopupContainerColumn pickColumn = new LANRERIAGridViewPopupContainerColumn();
            pickColumn.ColumnDetail = new LANRERIAGridViewPopupContainerColumn.PopupContainerColumnDetail();
            // The popup content is a 200 x 60 container that holds a single label.
            pickColumn.PopupControl = new DevExpress.XtraEditors.PopupContainerControl();
            pickColumn.PopupControl.Size = new Size(200, 60);
            pickColumn.PopupControl.Controls.Add(NewLabel("Enter closes this popup"));
            view.Columns["Pick"].ColumnEdit = pickColumn;
            view.Columns["Memo"].ColumnEdit = new LANRERIAGridViewMemoBoxColumn();
            view.Columns["Photo"].ColumnEdit = new LANRERIAGridViewImageColumn();
            DataTable itemCodes = new DataTable("Items");
            itemCodes.Columns.Add("Code", typeof(string));
            itemCodes.Columns.Add("Name", typeof(string));
            foreach (string[] item in items)
            {
                itemCodes.Rows.Add(item[0], item[1]);
            }
            LANRERIAGridViewMultiComboBoxColumn itemColumn = new LANRERIAGridViewMultiComboBoxColumn();
            itemColumn.DataSource = itemCodes;
            // Item cells hold codes, and DisplayMember Code shows the code itself from the Items
            // table.
            itemColumn.DisplayMember = "Code";
            view.Columns["Item"].ColumnEdit = itemColumn;

            LANRERIAButton btnTags = NewButton("Row tags to XML and back", delegate
            {
                // Each tag gets a new Guid key, so the keys differ from those in RowTags and from
                // one click to the next; only the count reaches the status line.
                Dictionary<Guid, LANRERIAGridRowTagItem> tags = new Dictionary<Guid, LANRERIAGridRowTagItem>();
                foreach (LANRERIAGridRowTagItem tag in cmbItems.RowTags.Values)
                {
                    tags.Add(Guid.NewGuid(), tag);
                }
                System.Text.StringBuilder xml = new System.Text.StringBuilder();
                // LoadXml needs a single root element, hence the Grid element around the tags.
                // Leaving the using block disposes the writer, which flushes its output into the
                // StringBuilder before ToString is read.
                using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(xml))
                {
                    writer.WriteStartElement("Grid");
                    LANRERIAGridRowTagItem.SerializeGridRowTags(writer, tags);
                    writer.WriteEndElement();
                }
                System.Xml.XmlDocument document = new System.Xml.XmlDocument();
                document.LoadXml(xml.ToString());
                Dictionary<Guid, LANRERIAGridRowTagItem> read = new Dictionary<Guid, LANRERIAGridRowTagItem>();
                // Reads the tags back from the root element into an empty dictionary, so the count
                // shown is exactly what deserialization produced.
                LANRERIAGridRowTagItem.DeSerializeGridRowTags(document.DocumentElement, read);
                ShowStatus("Row tags read back: " + read.Count);
            });
            btnTags.Dock = DockStyle.Top;
            LANRERIAButton btnExport = NewButton("Export orders...", delegate
            {
                ShowStatus("Exported: " + LANRERIAUserControlUtility.ExportToFile(gridOrders, LANRERIAGridContextMenu.ExportToExcel));
            });
            btnExport.Dock = DockStyle.Top;
            // The Fill grid is added before the Top-docked controls so that they take their strips
            // first; of those, cmbItems, added last, ends up at the very top.
            page.Controls.Add(gridOrders);
            page.Controls.Add(btnExport);
            page.Controls.Add(btnTags);
            page.Controls.Add(lblTotal);
            page.Controls.Add(cmbItems);
            return page;
        }

        #endregion

        #region Report

        /// <summary>
        /// Each call builds a new, independent data set, so the report and the chart never share
        /// rows and every report rebuild starts from the same values.
        /// </summary>
        private static DataSet CreateSales()
        {
            DataSet dataSet = new DataSet("Sales");
            DataTable sales = dataSet.Tables.Add("Sales");
            sales.Columns.Add("Region", typeof(string));
            sales.Columns.Add("Customer", typeof(string));
            sales.Columns.Add("SaleDate", typeof(DateTime));
            sales.Columns.Add("Quantity", typeof(double));
            sales.Columns.Add("Amount", typeof(double));
            // Two running-balance columns: the first starts at 0.0 in every row, and the second
            // holds a copy of Amount.
            sales.Columns.Add("LANRERIARunningBalance", typeof(double));
            sales.Columns.Add("LANRERIARunningBalance_Actual", typeof(double));
            object[][] rows =
            {
                new object[] { "North", "Alba", new DateTime(2026, 10, 2), 5.0, 500.0 },
                new object[] { "South", "Bruno", new DateTime(2026, 10, 9), 2.0, -120.0 },
                new object[] { "North", "Carla", new DateTime(2026, 11, 3), 7.0, 830.5 },
                new object[] { "South", "Dario", new DateTime(2026, 11, 17), 0.0, 0.0 },
                new object[] { "North", "Alba", new DateTime(2026, 12, 1), 3.0, 310.0 }
            };
            foreach (object[] row in rows)
            {
                // Appends the two running-balance values to each five-value row: for the Bruno
                // row, Amount -120 gives 0.0 in the running balance and -120 in its _Actual
                // column.
                sales.Rows.Add(row[0], row[1], row[2], row[3], row[4], 0.0, row[4]);
            }
            return dataSet;
        }

        /// <summary>
        /// Column settings keyed by column name; they cover six of the seven table columns and
        /// leave out LANRERIARunningBalance_Actual.
        /// </summary>
        private static Dictionary<string, LANRERIAReportColumnConfiguration> CreateSalesConfiguration()
        {
            Dictionary<string, LANRERIAReportColumnConfiguration> configuration = new Dictionary<string, LANRERIAReportColumnConfiguration>();
            AddReportColumn(configuration, "Region", "Region", "Customer", LANRERIADataReportColumnDataType.String);
            // The doubled backslash leaves a backslash followed by n in the caption text; C# does
            // not turn it into a line break.
            AddReportColumn(configuration, "Customer", "Customer\\nname", "Customer", LANRERIADataReportColumnDataType.String);
            AddReportColumn(configuration, "SaleDate", "Date", "Sale", LANRERIADataReportColumnDataType.Date);
            AddReportColumn(configuration, "Quantity", "Quantity", "Sale", LANRERIADataReportColumnDataType.Number);
            // These indexer writes need the Quantity entry to exist, so they follow its
            // AddReportColumn call; otherwise the indexer throws KeyNotFoundException.
            configuration["Quantity"].GrandSummaryType = LANRERIADataReportGroupOperation.SumIgnoreRunning;
            configuration["Quantity"].GroupSummaryType = LANRERIADataReportGroupOperation.SumIgnoreRunning;
            AddReportColumn(configuration, "Amount", "Amount", "Sale", LANRERIADataReportColumnDataType.Amount);
            AddReportColumn(configuration, "LANRERIARunningBalance", "Running\\nbalance", "Sale", LANRERIADataReportColumnDataType.Number);
            return configuration;
        }

        /// <summary>
        /// The band name serves as both group name and group caption. Dictionary.Add throws on a
        /// repeated column name, so each name can be added only once.
        /// </summary>
        private static void AddReportColumn(Dictionary<string, LANRERIAReportColumnConfiguration> configuration, string name, string caption,
            string band, LANRERIADataReportColumnDataType dataType)
        {
            LANRERIAReportColumnConfiguration column = new LANRERIAReportColumnConfiguration();
            column.ColumnName = name;
            column.Caption = caption;
            column.GroupName = band;
            column.GroupCaption = band;
            column.DataType = dataType;
            configuration.Add(name, column);
        }

        private void GenerateReport(MemoryStream layout)
        {
            // Rebuilds the report from a fresh data set and configuration on each call, with date
            // and time patterns day/month/year and 24-hour hours:minutes. The layout is null on
            // the first build and on the summary toggle, and a copy of the saved stream on
            // restore.
            m_Report.GenerateReportLANRERIA(LANRERIAMenuMaster.ApplicationMenu, LANRERIADataReportViewClientType.GridView, CreateSales(),
                CreateSalesConfiguration(), LANRERIABalanceFigure.RelativeToType, "dd/MM/yyyy", "HH:mm", layout, null);
            // Both steps follow generation, so they are repeated on every rebuild: the
            // AmountActual column gets the expression [Amount], and the group and sort settings
            // are reset for the running balance.
            m_Report.GridView.Columns["AmountActual"].UnboundExpression = "[Amount]";
            m_Report.ResetGroupAndSortColumnForRunningBalance();
        }

        private LANRERIATabItem CreateReportPage()
        {
            LANRERIATabItem page = NewPage("pageReport", "Report");
            // Created before the first GenerateReport call, which needs m_Report.
            m_Report = LANRERIAUserControlUtility.CreateGridviewObjectForReport(LANRERIADataReportViewClientType.GridView);
            GenerateReport(null);
            // Every grouping change recalculates the running balance in group/sort-changed mode
            // before the status lists the group columns.
            m_Report.GridViewGroupingEndLANRERIA += delegate
            {
                m_Report.CalculateRunningBalance(LANRERIADataReportRunningBalanceCalcMode.GroupSortChanged);
                ShowStatus("Grouping changed: " + m_Report.GetGroupColumns());
            };
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Top;
            buttons.Height = 36;
            // Captured by the toggle handler below and flipped on each click, so it keeps the
            // current summary position between clicks.
            bool inHeader = false;
            buttons.Controls.Add(NewButton("Group by region", delegate
            {
                GridColumn region = m_Report.GridView.Columns["Region"];
                // A negative GroupIndex means the column is not grouped, so this toggles between
                // grouping by region alone (0) and no grouping (-1).
                region.GroupIndex = region.GroupIndex < 0 ? 0 : -1;
            }));
            buttons.Controls.Add(NewButton("Summaries in group row", delegate
            {
                inHeader = !inHeader;
                m_Report.SetFooterDisplay(inHeader ? LANRERIAReportGridView.GroupSummaryDisplayPosition.DisplayInGroupHeader :
                    LANRERIAReportGridView.GroupSummaryDisplayPosition.DisplayInGroupFooter);
                // The report is regenerated with no layout after the display position changes,
                // then grouped by region again so the group summaries show at once; any grouping
                // or layout the user had set is replaced.
                GenerateReport(null);
                m_Report.GridView.Columns["Region"].GroupIndex = 0;
            }));
            buttons.Controls.Add(NewButton("Save layout", delegate
            {
                // A new stream for each save replaces the previous one; after the save, its
                // position is at the end.
                m_ReportLayout = new MemoryStream();
                m_Report.GridView.SaveLayoutToStream(m_ReportLayout);
                ShowStatus("Layout saved, sorted by " + m_Report.GetSortColumns());
            }));
            buttons.Controls.Add(NewButton("Restore layout", delegate
            {
                if (m_ReportLayout != null)
                {
                    // ToArray copies the whole saved buffer, whatever the position, into a new
                    // stream at position 0, so the saved stream is never read from its end and can
                    // be restored any number of times.
                    GenerateReport(new MemoryStream(m_ReportLayout.ToArray()));
                    ShowStatus("Layout restored: groups " + m_Report.GetGroupColumns());
                }
            }));
            buttons.Controls.Add(NewButton("Conditional format", delegate { m_Report.ShowConditionalExpressionEditor(); }));
            buttons.Controls.Add(NewButton("Export PDF...", delegate
            {
                ShowStatus("Exported: " + m_Report.ExportToFile(LANRERIAFileTypes.PDF, new LANRERIAReportCommon.LANRERIAReportPrintDetails(), MdiParent as LANRERIAForm, string.Empty));
            }));
            page.Controls.Add(m_Report);
            page.Controls.Add(buttons);
            return page;
        }

        #endregion

        #region Chart

        /// <summary>
        /// Charts a separate copy of the sales rows, with both series grouped by Region. With these
        /// rows, North has amounts 500, 830.5 and 310 (1640.5 together) and quantities adding up to
        /// 15, while South has -120 and 0 and a quantity of 2.
        /// </summary>
        private LANRERIATabItem CreateChartPage()
        {
            LANRERIATabItem page = NewPage("pageChart", "Chart");
            DataTable sales = CreateSales().Tables[0];
            LANRERIAChart chart = new LANRERIAChart();
            chart.Dock = DockStyle.Fill;
            chart.DataSource = sales;
            chart.AddSeries("Amount by region", "Region", "Amount", LANRERIASummaryType.Total, ViewType.Bar);
            chart.AddSeries("Quantity by region", "Region", "Quantity", LANRERIASummaryType.Total, ViewType.Bar);
            page.Controls.Add(chart);
            return page;
        }

        #endregion

        #region Containers

        private LANRERIATabItem CreateContainerPage()
        {
            LANRERIATabItem page = NewPage("pageContainers", "Containers");
            LANRERIAHorizontalScrollContainer widgetBar = new LANRERIAHorizontalScrollContainer();
            widgetBar.Dock = DockStyle.Top;
            List<ExampleWidget> widgets = new List<ExampleWidget>();
            // Three widgets: the first is a chart widget and the other two are KPI widgets. Each
            // reports its hooks through ShowStatus, and the list keeps them so the menu button
            // below can reach the first.
            for (int i = 0; i < 3; i++)
            {
                ExampleWidget widget = new ExampleWidget();
                widget.WidgetText = "Widget" + (i + 1);
                widget.WidgetType = i == 0 ? LANRERIAWidget.LANRERIAWidgetType.Chart : LANRERIAWidget.LANRERIAWidgetType.KPI;
                widget.Report = ShowStatus;
                widgetBar.AddControl(widget);
                widgets.Add(widget);
            }

            LANRERIALayoutControl layout = new LANRERIALayoutControl();
            layout.Size = new Size(360, 110);
            LANRERIATextBox txtCode = new LANRERIATextBox();
            txtCode.Name = "txtCode";
            LANRERIATextBox txtDescription = new LANRERIATextBox();
            txtDescription.Name = "txtDescription";
            // The cast expects AddItem to return a LANRERIALayoutControlItem and throws
            // InvalidCastException for any other type.
            LANRERIALayoutControlItem codeItem = (LANRERIALayoutControlItem)layout.AddItem("Code", txtCode);
            LANRERIALayoutControlItem descriptionItem = (LANRERIALayoutControlItem)layout.AddItem("Description", txtDescription);
            codeItem.LANRERIAVisibility = true;
            descriptionItem.LANRERIAVisibility = true;

            LANRERIAGroupbox groupBox = new LANRERIAGroupbox();
            groupBox.Text = "Group box";
            groupBox.Size = new Size(360, 120);
            LANRERIASplitterControl splitter = new LANRERIASplitterControl();
            splitter.Dock = DockStyle.Fill;
            splitter.Panel1.Controls.Add(new LANRERIACalendar());
            LANRERIAPictureBox picture = new LANRERIAPictureBox();
            picture.Image = LANRERIAResourceUtility.GetImage("ImageLogo", LANRERIAImageEnum.LargeLabelIcon);
            splitter.Panel2.Controls.Add(picture);
            groupBox.Controls.Add(splitter);

            LANRERIAPanel panel = new LANRERIAPanel();
            panel.Size = new Size(360, 90);
            LANRERIAWaitingBar waitingBar = new LANRERIAWaitingBar();
            waitingBar.Dock = DockStyle.Top;
            LANRERIADigitalDisplay display = new LANRERIADigitalDisplay();
            display.Dock = DockStyle.Fill;
            panel.Controls.Add(display);
            panel.Controls.Add(waitingBar);
            LANRERIAHorizontalScroll scroll = new LANRERIAHorizontalScroll();
            scroll.Size = new Size(360, 60);
            LANRERIAWizard wizard = new LANRERIAWizard();
            wizard.Size = new Size(360, 60);
            LANRERIADocumentManager documentManager = new LANRERIADocumentManager();
            LANRERIAStackGroup stackGroup = new LANRERIAStackGroup();
            stackGroup.Name = "Widgets";

            FlowLayoutPanel flow = new FlowLayoutPanel();
            flow.Dock = DockStyle.Fill;
            LANRERIAReportTreeView tree = LANRERIAUserControlUtility.CreateTreeviewObjectForReport();
            tree.Dock = DockStyle.None;
            tree.Size = new Size(200, 110);
            // Adds one region node with one customer child, and ExpandAll then opens both.
            tree.Nodes.Add("North").Nodes.Add("Alba");
            tree.ExpandAll();
            flow.Controls.AddRange(new Control[] { layout, groupBox, panel, scroll, wizard, tree });
            flow.Controls.Add(NewButton("Export tree...", delegate
            {
                ShowStatus("Exported: " + LANRERIAUserControlUtility.ExportToFile(tree, LANRERIAGridContextMenu.ExportToCSV));
            }));
            flow.Controls.Add(NewButton("Save and restore layout", delegate
            {
                // Saving leaves the stream at its end, so Position is reset to 0 before restoring;
                // otherwise the restore would start reading at the end of the data.
                MemoryStream stream = new MemoryStream();
                layout.SaveLayoutToStream(stream);
                stream.Position = 0;
                layout.RestoreLayoutFromStream(stream);
                // Lists the type names of the items in the layout root as they stand after the
                // restore.
                ShowStatus("Restored layout items: " + string.Join(", ", new List<BaseLayoutItem>(layout.Root.Items).ConvertAll(i => i.GetType().Name)));
            }));
            // Same null-first pattern as the detail button, since the click handler reads
            // btnWidgetMenu to place the menu just below it.
            LANRERIAButton btnWidgetMenu = null;
            btnWidgetMenu = NewButton("Widget1 menu", delegate { widgets[0].ContextMenuStrip.Show(btnWidgetMenu, new Point(0, btnWidgetMenu.Height)); });
            flow.Controls.Add(btnWidgetMenu);
            flow.Controls.Add(NewButton("Hide Code item", delegate { codeItem.LANRERIAVisibility = !codeItem.LANRERIAVisibility; }));
            // Both buttons find the tab by its name, which must match the pageChart name given in
            // CreateChartPage.
            flow.Controls.Add(NewButton("Hide Chart tab", delegate { tabMain.HideTabPage("pageChart"); }));
            flow.Controls.Add(NewButton("Show Chart tab", delegate { tabMain.ShowHiddenTabPage("pageChart"); }));
            flow.Controls.Add(NewButton("Font...", delegate
            {
                // The dialog is disposed when the block ends; the status changes only when the
                // user confirms with OK.
                using (LANRERIAFontDialog fontDialog = new LANRERIAFontDialog())
                {
                    if (fontDialog.ShowDialog() == DialogResult.OK)
                    {
                        ShowStatus("Font " + fontDialog.Font.Name + " " + fontDialog.Font.Size);
                    }
                }
            }));
            // The Fill flow panel goes in before the Top-docked widget bar, so the bar takes the
            // top strip and the panel fills the rest.
            page.Controls.Add(flow);
            page.Controls.Add(widgetBar);
            return page;
        }

        #endregion
    }
}
