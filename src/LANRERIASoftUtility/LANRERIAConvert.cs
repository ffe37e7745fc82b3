using System;
using System.Globalization;

namespace LANRERIASoftUtility
{
    /// <summary>
    /// Converts the values read from controls and data rows. Null, DBNull and text that can't be read
    /// give the empty value of the type.
    /// </summary>
    public static class LANRERIAConvert
    {
        #region Members

        private static readonly DateTime m_DBMinimumDate = new DateTime(1900, 1, 1);

        #endregion

        #region Properties

        /// <summary>
        /// The smallest date the database stores; it stands for an empty date
        /// </summary>
        public static DateTime DBMinimumDate
        {
            get { return m_DBMinimumDate; }
        }

        #endregion

        #region Conversions

        /// <summary>
        /// Returns the text of a value, empty for null and DBNull
        /// </summary>
        public static string ToString(object value)
        {
            if (IsEmpty(value))
            {
                return string.Empty;
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Returns the whole number of a value, 0 when it can't be read
        /// </summary>
        public static int ToInt32(object value)
        {
            double number = ToDouble(value);
            if (number > int.MaxValue || number < int.MinValue)
            {
                return 0;
            }
            return (int)Math.Round(number);
        }

        /// <summary>
        /// Returns the number of a value, 0 when it can't be read
        /// </summary>
        public static double ToDouble(object value)
        {
            if (IsEmpty(value))
            {
                return 0;
            }
            if (value is IConvertible && !(value is string) && !(value is char) && !(value is DateTime))
            {
                try
                {
                    return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            double result;
            if (double.TryParse(Convert.ToString(value).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }
            return 0;
        }

        /// <summary>
        /// Returns true for true, "true", "1" and numbers other than 0
        /// </summary>
        public static bool ToBoolean(object value)
        {
            if (IsEmpty(value))
            {
                return false;
            }
            if (value is bool)
            {
                return (bool)value;
            }
            bool result;
            string text = Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
            if (bool.TryParse(text, out result))
            {
                return result;
            }
            return ToDouble(value) != 0;
        }

        /// <summary>
        /// Returns the Guid of a value, Guid.Empty when it can't be read
        /// </summary>
        public static Guid ToGuid(object value)
        {
            if (value is Guid)
            {
                return (Guid)value;
            }
            Guid result;
            if (!IsEmpty(value) && Guid.TryParse(Convert.ToString(value).Trim(), out result))
            {
                return result;
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Returns the date of a value, DBMinimumDate when it can't be read
        /// </summary>
        public static DateTime ToDateTime(object value)
        {
            if (value is DateTime)
            {
                return (DateTime)value;
            }
            DateTime result;
            if (!IsEmpty(value) && DateTime.TryParse(Convert.ToString(value).Trim(), CultureInfo.CurrentCulture, DateTimeStyles.None, out result))
            {
                return result;
            }
            return DBMinimumDate;
        }

        #endregion

        #region Formats

        /// <summary>
        /// Formats a number with group separators and the given number of decimals
        /// </summary>
        public static string GetFormatedNumeric(double value, int decimals)
        {
            return value.ToString(GetNumericFormat(decimals), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns the numeric format string for the given number of decimals
        /// </summary>
        public static string GetNumericFormat(int decimals)
        {
            return "N" + Math.Max(decimals, 0);
        }

        #endregion

        private static bool IsEmpty(object value)
        {
            return value == null || value == DBNull.Value;
        }
    }
}
