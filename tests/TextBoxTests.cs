using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANRERIASoftUtility;
using Xunit;

namespace JalroNix.Tests
{
    public class TextBoxTests
    {
        private static LANRERIATextBox Box(LANRERIATextBox.LANRERIATextType type)
        {
            LANRERIATextBox box = new LANRERIATextBox();
            box.InputType = type;
            return box;
        }

        [Fact]
        public void CurrencyBoxFormatsWithTheCurrencyAndGivesPlainText()
        {
            LANRERIATextBox box = Box(LANRERIATextBox.LANRERIATextType.BaseCurrency);
            Ui.Show(box);
            Ui.TypeText(box, "1234.5");
            Ui.Raise(box, "OnLeave");
            Assert.Equal("1,234.50", box.FormattedText);
            Assert.Equal("1234.50", box.Text);
            Assert.Equal(HorizontalAlignment.Right, box.TextAlign);
            box.FindForm().Dispose();
            System.Globalization.NumberFormatInfo format = new System.Globalization.NumberFormatInfo();
            format.CurrencyGroupSeparator = ".";
            format.CurrencyDecimalSeparator = ",";
            box = Box(LANRERIATextBox.LANRERIATextType.DocCurrency);
            box.CurrencyISID = Guid.NewGuid();
            LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.CurrencyFormatsDefinition[box.CurrencyISID] = new LANRERIACurrencyFormatInfo(format);
            box.Text = "1234.5";
            Ui.Raise(box, "OnLeave");
            Assert.Equal("1.234,50", box.FormattedText);
            Assert.Equal("1234.50", box.Text);
        }

        [Fact]
        public void NumericKeysAreFiltered()
        {
            LANRERIATextBox box = Box(LANRERIATextBox.LANRERIATextType.Numeric);
            box.VisibleDecimalDigits = 2;
            Assert.True(Ui.Type(box, '5'));
            Assert.False(Ui.Type(box, 'a'));
            Assert.True(Ui.Type(box, '.'));
            Assert.False(Ui.Type(box, '.'));
            Assert.False(Ui.Type(box, '-'));
            box.AllowNegative = true;
            Assert.True(Ui.Type(box, '-'));
            box.VisibleDecimalDigits = 0;
            box.Text = "3";
            Assert.False(Ui.Type(box, '.'));
        }

        [Fact]
        public void UnitDecidesTheDecimalsOfANumber()
        {
            Guid unit = Guid.NewGuid();
            System.Globalization.NumberFormatInfo format = new System.Globalization.NumberFormatInfo();
            format.NumberDecimalDigits = 3;
            LANRERIAUserControlDefaultConstants.CurrencyNumberInfo.UnitFormatDefinition[unit] = format;
            LANRERIATextBox box = Box(LANRERIATextBox.LANRERIATextType.Numeric);
            box.UnitID = unit;
            box.Text = "1234.5";
            Assert.Equal("1,234.500", box.FormattedText);
            Assert.Equal("1234.500", box.Text);
        }

        [Fact]
        public void DebitCreditAndReceiptIssueKeysGiveTheirWords()
        {
            LANRERIATextBox drCr = Box(LANRERIATextBox.LANRERIATextType.DebitCredit);
            Assert.False(Ui.Type(drCr, 'c'));
            Assert.Equal("Cr", drCr.Text);
            Assert.False(Ui.Type(drCr, 'x'));
            Assert.Equal("Cr", drCr.Text);
            LANRERIATextBox receiptIssue = Box(LANRERIATextBox.LANRERIATextType.ReceiptIssue);
            Ui.Type(receiptIssue, 'i');
            Assert.Equal("Issue", receiptIssue.Text);
            Ui.Type(receiptIssue, 'R');
            Assert.Equal("Receipt", receiptIssue.Text);
        }

        [Fact]
        public void EmailBoxRefusesABadAddress()
        {
            LANRERIATextBox box = Box(LANRERIATextBox.LANRERIATextType.Email);
            box.Text = "someone@";
            Assert.False(Ui.Validate(box));
            box.Text = "someone@example.com";
            Assert.True(Ui.Validate(box));
            box.Text = string.Empty;
            Assert.True(Ui.Validate(box));
        }

        [Fact]
        public void TextDoublesQuotesAndPasswordHidesText()
        {
            LANRERIATextBox box = new LANRERIATextBox();
            box.Text = "O'Neil";
            Assert.Equal("O''Neil", box.Text);
            box.IsPassWordTextBox = true;
            Assert.Equal('*', box.PasswordChar);
        }

        [Fact]
        public void ClearTextGivesTheDefaultOfEachType()
        {
            LANRERIATextBox number = Box(LANRERIATextBox.LANRERIATextType.Numeric);
            number.Text = "12";
            number.ClearText();
            Assert.Equal("0", number.Text);
            LANRERIATextBox drCr = Box(LANRERIATextBox.LANRERIATextType.DebitCredit);
            drCr.DefaultDebitCredit = 1;
            drCr.ClearText();
            Assert.Equal("Cr", drCr.Text);
            LANRERIATextBox receiptIssue = Box(LANRERIATextBox.LANRERIATextType.ReceiptIssue);
            receiptIssue.ClearText();
            Assert.Equal("Receipt", receiptIssue.Text);
            LANRERIATextBox text = new LANRERIATextBox();
            text.Text = "x";
            text.ClearText();
            Assert.Equal(string.Empty, text.Text);
        }

        [Fact]
        public void EnterAndDownSendTabUnlessSuppressedAndFocusColours()
        {
            LANRERIATextBox box = new LANRERIATextBox();
            LANRERIALabel label = new LANRERIALabel();
            box.ControlLabel = label;
            Form form = Ui.Show(box, label);
            Assert.True(Ui.KeyDown(box, Keys.Enter).Handled);
            Assert.True(Ui.KeyDown(box, Keys.Up).Handled);
            box.SupressSendTabKey = true;
            Assert.False(Ui.KeyDown(box, Keys.Down).Handled);
            Color before = box.BackColor;
            Ui.Raise(box, "OnEnter");
            Assert.Equal(LANRERIAUserControlDefaultConstants.TEXT_TYPE_WITH_FOCUS_BACK_COLOR, box.BackColor);
            Ui.Raise(box, "OnLeave");
            Assert.Equal(before, box.BackColor);
            box.LANRERIAVisibility = false;
            Assert.False(box.Visible);
            Assert.False(label.Visible);
            form.Dispose();
        }
    }
}
