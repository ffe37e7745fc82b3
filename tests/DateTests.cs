/*
 * Checks LANRERIADate: how typed digits fill its mask, how each mask type and separator formats
 * and reads the date, and how partial input is completed from the server date. It also checks how
 * the period, range and empty checks refuse a date with a message. The setup variables are a
 * shared static, so each test installs a fresh instance whose ServerDate is 11 December 2026 and
 * restores the saved one in Dispose. NewDate allows dates from 70 years before to 30 years after
 * that server date.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LANRERIASoftUtility;
using LANRERIASoftUtility.Model;
using Xunit;

namespace JalroNix.Tests
{
    public class DateTests : IDisposable
    {
        private static readonly DateTime SERVER_DATE = new DateTime(2026, 12, 11);
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the earlier
        /// instance before it is replaced, letting Dispose put it back.
        /// </summary>
        private readonly LANRERIASetupVariables m_Saved = LANRERIAUserControlDefaultConstants.SetupVariables;

        /// <summary>
        /// xUnit creates a new class instance for each test, so this constructor and Dispose
        /// bracket every test.
        /// </summary>
        public DateTests()
        {
            LANRERIAUserControlDefaultConstants.SetupVariables = new LANRERIASetupVariables();
            LANRERIAUserControlDefaultConstants.SetupVariables.ServerDate = SERVER_DATE;
        }

        public void Dispose()
        {
            LANRERIAUserControlDefaultConstants.SetupVariables = m_Saved;
        }

        private static LANRERIADate NewDate()
        {
            LANRERIADate date = new LANRERIADate();
            // The minimum is 11 December 1956 and the maximum is 11 December 2056.
            date.SetMinimumDate(SERVER_DATE.AddYears(-70));
            date.SetMaximumDate(SERVER_DATE.AddYears(30));
            return date;
        }

        [Fact]
        public void TypedDigitsFillTheMaskAndGiveTheDate()
        {
            LANRERIADate date = NewDate();
            Form form = Ui.Show(date);
            Ui.Raise(date, "OnEnter");
            // Eight digits fill the default day-month-year mask with dashes: 05, 11 and 2026 give
            // 5 November 2026. A backspace puts the mask's underscore back in the last digit.
            Ui.TypeText(date, "05112026");
            Assert.Equal("05-11-2026", ((TextBox)date).Text);
            Assert.Equal(new DateTime(2026, 11, 5), date.Date);
            Ui.Type(date, (char)Keys.Back);
            Assert.Equal("05-11-202_", ((TextBox)date).Text);
            form.Dispose();
        }

        [Fact]
        public void DateFollowsTheMaskTypeAndSeparator()
        {
            LANRERIADate date = NewDate();
            DateTime value = new DateTime(2026, 11, 5, 14, 30, 0);
            // Setting the separator and mask type redraws the empty mask in month-day-year order,
            // and the control reports itself as empty.
            date.MaskSeperator = LANRERIADateMaskSeperator.SlashMask;
            date.DateMaskType = LANRERIADateTimeType.MMddyyyy;
            Assert.Equal("__/__/____", ((TextBox)date).Text);
            Assert.True(date.IsEmptyDate);
            // The time of day is dropped from Date for date masks, so 14:30 reads back as
            // midnight.
            date.Date = value;
            Assert.Equal("11/05/2026", ((TextBox)date).Text);
            Assert.Equal(value.Date, date.Date);
            date.DateMaskType = LANRERIADateTimeType.MMddyy;
            date.Date = value;
            Assert.Equal("05/11/26", ((TextBox)date).Text);
            Assert.Equal(value.Date, date.Date);
            // With Clk24, the control shows a twelve-hour time with an Am/Pm part, and Date takes
            // its day from ServerDate. So 14:30 shows as 02:30:Pm and reads back as 11 December
            // 2026 14:30, and 00:30 shows as 12:30:Am. With Clk12, the same 14:30 shows as 14:30.
            date.DateMaskType = LANRERIADateTimeType.Clk24;
            date.Date = value;
            Assert.Equal("02:30:Pm", ((TextBox)date).Text);
            Assert.Equal(new DateTime(2026, 12, 11, 14, 30, 0), date.Date);
            date.Date = value.Date.AddMinutes(30);
            Assert.Equal("12:30:Am", ((TextBox)date).Text);
            Assert.Equal(new DateTime(2026, 12, 11, 0, 30, 0), date.Date);
            date.DateMaskType = LANRERIADateTimeType.Clk12;
            date.Date = value;
            Assert.Equal("14:30", ((TextBox)date).Text);
            // DBMinimumDate counts as no date.
            date.Date = LANRERIAConvert.DBMinimumDate;
            Assert.True(date.IsEmptyDate);
            date.DateMaskType = LANRERIADateTimeType.ddMMyyyy;
            date.MaskSeperator = LANRERIADateMaskSeperator.FullStopMask;
            date.Date = value;
            Assert.Equal("05.11.2026", ((TextBox)date).Text);
            Assert.Equal(value.Date, date.Date);
        }

        [Fact]
        public void ValidatingCompletesPartialInputFromTheServerDate()
        {
            LANRERIADate date = NewDate();
            int changes = 0;
            date.ValueChanged += delegate { changes++; };
            Form form = Ui.Show(date);
            Ui.Raise(date, "OnEnter");
            // When only a day is typed, month and year come from ServerDate, so 05 becomes 5
            // December 2026; ValueChanged fires once.
            Ui.TypeText(date, "05");
            Assert.True(Ui.Validate(date));
            Assert.Equal(new DateTime(2026, 12, 5), date.Date);
            Assert.Equal(1, changes);
            Ui.Raise(date, "OnEnter");
            // When day and month are typed, the year 2026 comes from ServerDate, giving 5 November
            // 2026.
            Ui.TypeText(date, "0511");
            Ui.Validate(date);
            Assert.Equal(new DateTime(2026, 11, 5), date.Date);
            Ui.Raise(date, "OnEnter");
            // 31 February does not exist, so validation fails and the text is kept as typed. With
            // no ControlLabel, the field name in the message is empty.
            Ui.TypeText(date, "31022026");
            Assert.Equal("Please enter a valid value for .", Ui.MessageOf(() => Assert.False(Ui.Validate(date))));
            Assert.Equal("31-02-2026", ((TextBox)date).Text);
            form.Dispose();
        }

        /// <summary>
        /// Each row gives a message key and a setup change that alone makes 15 June 2026 fail one
        /// check. The changes are: an accounting period of 16–24 June, a book period of 6–14 June,
        /// and a permission period of 16–17 June. The others are a 30-day back limit with
        /// ServerDate in December, a 5-day post limit with ServerDate ten days before, and a lock
        /// period covering 15 June.
        /// </summary>
        public static IEnumerable<object[]> Periods()
        {
            DateTime date = new DateTime(2026, 6, 15);
            yield return new object[] { "MsgDateOutOfAccountingPeriod", new Action<LANRERIASetupVariables>(s => s.AcctPeriod = new LANRERIAPeriod(date.AddDays(1), date.AddDays(9))) };
            yield return new object[] { "MsgDateOutOfBookPeriod", new Action<LANRERIASetupVariables>(s => s.BookPeriod = new LANRERIAPeriod(date.AddDays(-9), date.AddDays(-1))) };
            yield return new object[] { "MsgDateOutOfPermissionPeriod", new Action<LANRERIASetupVariables>(s => s.PermissionPeriod = new LANRERIAPeriod(date.AddDays(1), date.AddDays(2))) };
            yield return new object[] { "MsgDateLessThanAllowedBackDays", new Action<LANRERIASetupVariables>(s => s.AllowBackDate = 30) };
            yield return new object[] { "MsgDateGreaterThanAllowedPostkDays", new Action<LANRERIASetupVariables>(s => { s.ServerDate = date.AddDays(-10); s.AllowPostDate = 5; }) };
            yield return new object[] { "MsgDateWithinLockingPeriod", new Action<LANRERIASetupVariables>(s => s.ListLockPeriod.Add(new LANRERIAPeriod(date, date))) };
        }

        [Theory]
        [MemberData(nameof(Periods))]
        public void EachPeriodCheckRefusesWithItsMessage(string messageKey, Action<LANRERIASetupVariables> setup)
        {
            LANRERIADate date = NewDate();
            date.Date = new DateTime(2026, 6, 15);
            // The date passes before the setup runs, so the refusal below comes from the setup
            // change alone.
            Assert.True(date.IsValidDate(false));
            setup(LANRERIAUserControlDefaultConstants.SetupVariables);
            bool valid = true;
            string message = Ui.MessageOf(() => valid = date.IsValidDate());
            Assert.False(valid);
            // The message is the resource text for the key; differing from the key shows that such
            // a text exists.
            Assert.Equal(LANRERIAResourceUtility.GetStringValue("None", messageKey, StringType.Message.ToString()), message);
            Assert.NotEqual(messageKey, message);
        }

        [Fact]
        public void DatesOutsideMinimumAndMaximumOrEmptyAreInvalidInput()
        {
            LANRERIADate date = NewDate();
            LANRERIALabel label = new LANRERIALabel();
            label.Text = "Invoice date";
            date.ControlLabel = label;
            // 1940 lies before the 1956 minimum, and the ControlLabel text names the field in the
            // message.
            date.Date = new DateTime(1940, 1, 1);
            string message = Ui.MessageOf(() => date.IsValidDate());
            Assert.Equal("Please enter a valid value for Invoice date.", message);
            // An empty date fails unless IsNullAllow is set.
            date.Date = LANRERIAConvert.DBMinimumDate;
            Assert.False(date.IsValidDate(false));
            date.IsNullAllow = true;
            Assert.True(date.IsValidDate(false));
        }

        [Fact]
        public void CancelButtonSkipsTheValidation()
        {
            LANRERIADate date = NewDate();
            LANRERIAButton cancel = new LANRERIAButton();
            cancel.ButtonType = LANRERIAButton.LANRERIAButtonType.Cancel;
            Form form = Ui.Show(date, cancel);
            // While a Cancel-type button is the active control, validation passes even though the
            // date is empty. Once the date is active again, validation fails.
            form.ActiveControl = cancel;
            Assert.True(Ui.Validate(date));
            form.ActiveControl = date;
            Assert.Equal("Please enter a valid value for .", Ui.MessageOf(() => Assert.False(Ui.Validate(date))));
            form.Dispose();
        }
    }
}
