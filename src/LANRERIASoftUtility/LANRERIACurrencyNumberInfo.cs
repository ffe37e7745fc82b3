using System;
using System.Collections.Generic;
using System.Globalization;

namespace LANRERIASoftUtility
{
    /// <summary>
    /// The number format of a currency
    /// </summary>
    public class LANRERIACurrencyFormatInfo
    {
        /// <summary>
        /// Creates a currency format
        /// </summary>
        public LANRERIACurrencyFormatInfo(NumberFormatInfo currencyFormatInfo)
        {
            CurrencyFormatInfo = currencyFormatInfo;
        }

        /// <summary>
        /// The symbol, separators, decimals and patterns of the currency
        /// </summary>
        public NumberFormatInfo CurrencyFormatInfo { get; set; }

        /// <summary>
        /// Returns the format used where a currency has no definition: two decimals, "$", minus sign
        /// </summary>
        public static LANRERIACurrencyFormatInfo DefaultCurrencyFormatInfo()
        {
            NumberFormatInfo format = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
            format.CurrencySymbol = "$";
            format.CurrencyDecimalDigits = 2;
            format.CurrencyNegativePattern = 1;
            return new LANRERIACurrencyFormatInfo(format);
        }
    }

    /// <summary>
    /// The currencies and units of the company and how their amounts are shown. The program fills
    /// them; by default there is one base currency in the default format.
    /// </summary>
    public class LANRERIACurrencyNumberInfo
    {
        #region Constructor

        /// <summary>
        /// Creates the number information with the default base currency
        /// </summary>
        public LANRERIACurrencyNumberInfo()
        {
            BaseCurrencyISID = new Guid("6f1b3c52-8d3e-4a57-9c1e-2b7a5d0e4c11");
            CurrencyFormatsDefinition = new Dictionary<Guid, LANRERIACurrencyFormatInfo>();
            CurrencyFormatsDefinition.Add(BaseCurrencyISID, LANRERIACurrencyFormatInfo.DefaultCurrencyFormatInfo());
            UnitFormatDefinition = new Dictionary<Guid, NumberFormatInfo>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The id of the base currency
        /// </summary>
        public Guid BaseCurrencyISID { get; set; }

        /// <summary>
        /// The format of each currency by its id
        /// </summary>
        public Dictionary<Guid, LANRERIACurrencyFormatInfo> CurrencyFormatsDefinition { get; set; }

        /// <summary>
        /// The number format of each unit by its id
        /// </summary>
        public Dictionary<Guid, NumberFormatInfo> UnitFormatDefinition { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Formats an amount in a currency
        /// </summary>
        /// <param name="value">The amount</param>
        /// <param name="currencyISID">The currency; one without a definition takes the default format</param>
        /// <param name="withSymbol">Whether the currency symbol is shown</param>
        /// <param name="withDebitCredit">Whether the amount is shown unsigned with "Dr" or "Cr" after it</param>
        /// <param name="blankIfZero">Whether a zero amount gives an empty text</param>
        /// <param name="withGroupSeparator">Whether the digits are grouped</param>
        public string GetFormatedCurrency(double value, Guid currencyISID, bool withSymbol, bool withDebitCredit, bool blankIfZero, bool withGroupSeparator)
        {
            if (blankIfZero && value == 0)
            {
                return string.Empty;
            }
            LANRERIACurrencyFormatInfo currency;
            if (!CurrencyFormatsDefinition.TryGetValue(currencyISID, out currency))
            {
                currency = LANRERIACurrencyFormatInfo.DefaultCurrencyFormatInfo();
            }
            NumberFormatInfo format = (NumberFormatInfo)currency.CurrencyFormatInfo.Clone();
            if (!withSymbol)
            {
                format.CurrencySymbol = string.Empty;
            }
            if (!withGroupSeparator)
            {
                format.CurrencyGroupSeparator = string.Empty;
            }
            if (!withDebitCredit)
            {
                return value.ToString("C", format).Trim();
            }
            return Math.Abs(value).ToString("C", format).Trim() + (value < 0 ? " Cr" : " Dr");
        }

        #endregion
    }
}
