/*
 * Tests that the conversion helpers fall back to empty values for null, DBNull or unparsable
 * input, that the string table returns the key when it has no text for it, that currency
 * formatting adds debit and credit markers, and that a detail control goes below its base control,
 * or above it when there is no room below. Each test builds its own objects, so the tests share no
 * state and can run in any order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LANRERIASoftUtility;
using Xunit;

namespace JalroNix.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void ConvertGivesEmptyValuesForNullDbNullAndBadText()
        {
            Assert.Equal(0, LANRERIAConvert.ToInt32("abc"));
            Assert.Equal(12, LANRERIAConvert.ToInt32("12"));
            Assert.Equal(0d, LANRERIAConvert.ToDouble(DBNull.Value));
            Assert.Equal(1234.5d, LANRERIAConvert.ToDouble("1234.5"));
            Assert.False(LANRERIAConvert.ToBoolean(null));
            Assert.True(LANRERIAConvert.ToBoolean("True"));
            Assert.True(LANRERIAConvert.ToBoolean("1"));
            Assert.Equal(Guid.Empty, LANRERIAConvert.ToGuid("not a guid"));
            Assert.Equal(LANRERIAConvert.DBMinimumDate, LANRERIAConvert.ToDateTime(null));
            Assert.Equal(string.Empty, LANRERIAConvert.ToString(DBNull.Value));
            // 1234.5 with two decimals is grouped by thousands and padded to 1,234.50.
            Assert.Equal("1,234.50", LANRERIAConvert.GetFormatedNumeric(1234.5, 2));
        }

        [Fact]
        public void StringTableGivesTextOrTheKey()
        {
            Assert.Equal("Receipt", LANRERIAResourceUtility.GetStringValue("None", "Receipt", StringType.Display.ToString()));
            Assert.Contains("{0}", LANRERIAResourceUtility.GetStringValue("None", "MsgInvalidInput", StringType.Message.ToString()));
            // An unknown key comes back unchanged rather than as an empty string.
            Assert.Equal("NoSuchKey", LANRERIAResourceUtility.GetStringValue("None", "NoSuchKey", StringType.Message.ToString()));
            Assert.Equal(new Size(32, 32), LANRERIAResourceUtility.GetImage("ImageBack", LANRERIAImageEnum.LargeLabelIcon).Size);
        }

        [Fact]
        public void CurrencyFormatShowsDebitAndCredit()
        {
            LANRERIACurrencyNumberInfo info = new LANRERIACurrencyNumberInfo();
            Assert.Equal("1,234.50 Dr", info.GetFormatedCurrency(1234.5, info.BaseCurrencyISID, false, true, false, true));
            // The negative amount is marked Cr, and with these flags the symbol appears and
            // thousands grouping is dropped.
            Assert.Equal("$1234.50 Cr", info.GetFormatedCurrency(-1234.5, info.BaseCurrencyISID, true, true, false, false));
        }

        [Fact]
        public void DetailIsPlacedBelowOrAboveWhenNoRoomBelow()
        {
            Panel parent = new Panel();
            parent.Size = new Size(300, 200);
            TextBox baseBox = new TextBox();
            baseBox.Bounds = new Rectangle(10, 20, 100, 20);
            parent.Controls.Add(baseBox);
            ListView detail = new ListView();
            detail.Size = new Size(120, 100);
            FCAUIUtility.SetPositionForDetailControl(baseBox, detail, parent, true, 0, false);
            // Placed below: top 20 plus height 20 gives 40, and the left edge stays at 10.
            Assert.Equal(new Point(10, 40), detail.Location);
            baseBox.Top = 150;
            FCAUIUtility.SetPositionForDetailControl(baseBox, detail, parent, true, 0, false);
            // Below would start at 170, and 170 + 100 passes the parent height of 200, so the
            // detail moves above to 150 − 100 = 50.
            Assert.Equal(new Point(10, 50), detail.Location);
        }
    }
}
