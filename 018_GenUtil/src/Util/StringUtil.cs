using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;

namespace GenUtil.Util
{
    /// <summary>
    /// String, number and date helpers shared by every legacy part. Called statically
    /// (StringUtil.isBlank(s), or isBlank(s) under "using static GenUtil.Util.StringUtil;") and,
    /// for a few, as extension methods (s.equalsIgnoreCase(x), dto.InvokeMethods(),
    /// paras.GiveStringOfParas()) through StringUtilExtensions.
    /// Dates on the screens are dd/MM/yyyy (DateToString) and dd/MM/yyyy hh:mm:ss tt
    /// (DateTimeToString); DateTime.MinValue stands for "no date" and shows as "".
    /// Conversions of a blank value give zero / DateTime.MinValue; other text that is not a
    /// number or a date throws FormatException.
    /// </summary>
    public static class StringUtil
    {
        public const string DATE_FORMAT = "dd/MM/yyyy";
        public const string DATE_TIME_FORMAT = "dd/MM/yyyy hh:mm:ss tt";

        #region blank / empty / trim

        /// <summary>True for null, "" and text of white space only.</summary>
        public static bool isBlank(string value)
        {
            return value == null || value.Trim().Length == 0;
        }

        public static bool isNotBlank(string value)
        {
            return !isBlank(value);
        }

        /// <summary>True for null and "" only (white space is not empty).</summary>
        public static bool isEmpty(string value)
        {
            return value == null || value.Length == 0;
        }

        public static bool isNotEmpty(string value)
        {
            return !isEmpty(value);
        }

        /// <summary>True for null or text that is empty once trimmed.</summary>
        public static bool isEmptyTrim(string value)
        {
            return value == null || value.Trim().Length == 0;
        }

        public static bool notNullNotEmpty(string value)
        {
            return value != null && value.Length != 0;
        }

        /// <summary>Trims; null stays null.</summary>
        public static string trim(string value)
        {
            return value == null ? null : value.Trim();
        }

        /// <summary>Trims; null gives "".</summary>
        public static string trimToEmpty(string value)
        {
            return value == null ? string.Empty : value.Trim();
        }

        public static string upperCase(string value)
        {
            return value == null ? null : value.ToUpper();
        }

        public static bool contains(string value, string searchValue)
        {
            if (value == null || searchValue == null)
                return false;
            return value.IndexOf(searchValue, StringComparison.Ordinal) >= 0;
        }

        public static string repeat(string value, int count)
        {
            if (value == null)
                return null;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < count; i++)
                sb.Append(value);
            return sb.ToString();
        }

        /// <summary>"ONTARIO NORTH" gives "Ontario North".</summary>
        public static string ChangeToProperCase(string value)
        {
            if (value == null)
                return null;
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(value.ToLower());
        }

        #endregion

        #region comparisons

        /// <summary>Case-insensitive equality; two nulls are equal, null and "" are not.</summary>
        public static bool equalsIgnoreCase(string value, string other)
        {
            if (value == null || other == null)
                return value == null && other == null;
            return string.Equals(value, other, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>True when value equals (ignoring case) any of the others.</summary>
        public static bool equalsIgnoreCaseOr(string value, params string[] others)
        {
            if (others == null)
                return false;
            foreach (string other in others)
            {
                if (equalsIgnoreCase(value, other))
                    return true;
            }
            return false;
        }

        /// <summary>Case-sensitive equality; two nulls are equal.</summary>
        public static bool equals(string value, string other)
        {
            return string.Equals(value, other, StringComparison.Ordinal);
        }

        /// <summary>Text equality where null and "" are the same value.</summary>
        public static bool isEqual(string value, string other)
        {
            return string.Equals(value ?? string.Empty, other ?? string.Empty, StringComparison.Ordinal);
        }

        /// <summary>Value equality of two values of any type (null equals null).</summary>
        public static bool isEqual(object value, object other)
        {
            if (value is string || other is string)
                return isEqual(value as string ?? (value == null ? null : value.ToString()),
                    other as string ?? (other == null ? null : other.ToString()));
            return object.Equals(value, other);
        }

        /// <summary>
        /// Compares two texts as numbers when both are numbers ("007" equals "7"); otherwise as
        /// trimmed text. Blank and blank are equal.
        /// </summary>
        public static bool IsEqualNumericStrings(string value, string other)
        {
            decimal a, b;
            if (decimal.TryParse(trimToEmpty(value), NumberStyles.Number, CultureInfo.InvariantCulture, out a)
                && decimal.TryParse(trimToEmpty(other), NumberStyles.Number, CultureInfo.InvariantCulture, out b))
                return a == b;
            return string.Equals(trimToEmpty(value), trimToEmpty(other), StringComparison.Ordinal);
        }

        #endregion

        #region character classes

        /// <summary>Digits only, at least one.</summary>
        public static bool isNumeric(string value)
        {
            if (string.IsNullOrEmpty(value))
                return false;
            foreach (char c in value)
            {
                if (!char.IsDigit(c))
                    return false;
            }
            return true;
        }

        /// <summary>True when the text reads as a number ("12", "-3.5").</summary>
        public static bool IsNumber(string value)
        {
            double number;
            if (isBlank(value))
                return false;
            return double.TryParse(value.Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out number);
        }

        /// <summary>Letters only, at least one.</summary>
        public static bool isAlpha(string value)
        {
            if (string.IsNullOrEmpty(value))
                return false;
            foreach (char c in value)
            {
                if (!char.IsLetter(c))
                    return false;
            }
            return true;
        }

        /// <summary>Letters, digits and spaces only; "" is true, null is false.</summary>
        public static bool isAlphanumericSpace(string value)
        {
            if (value == null)
                return false;
            foreach (char c in value)
            {
                if (!char.IsLetterOrDigit(c) && c != ' ')
                    return false;
            }
            return true;
        }

        #endregion

        #region number conversions

        private static string numberText(object value)
        {
            if (value == null || value == DBNull.Value)
                return null;
            string text = Convert.ToString(value);
            return isBlank(text) ? null : text.Trim();
        }

        public static int ConvertToInt(object value)
        {
            string text = numberText(value);
            return text == null ? 0 : Convert.ToInt32(text);
        }

        public static short ConvertToShort(object value)
        {
            string text = numberText(value);
            return text == null ? (short)0 : Convert.ToInt16(text);
        }

        public static long ConvertToLongInt(object value)
        {
            string text = numberText(value);
            return text == null ? 0L : Convert.ToInt64(text);
        }

        public static double ConvertToDouble(object value)
        {
            string text = numberText(value);
            return text == null ? 0d : Convert.ToDouble(text);
        }

        public static decimal ConvertToDecimal(object value)
        {
            string text = numberText(value);
            return text == null ? decimal.Zero : Convert.ToDecimal(text);
        }

        /// <summary>A number as plain text (no grouping); null gives "".</summary>
        public static string numberToString(object number)
        {
            if (number == null || number == DBNull.Value)
                return string.Empty;
            return Convert.ToString(number);
        }

        /// <summary>1234.5 gives "$1,234.50".</summary>
        public static string amtToString(double amt)
        {
            return "$" + amt.ToString("#,###,##0.00");
        }

        public static string amtToString(decimal amt)
        {
            return "$" + amt.ToString("#,###,##0.00");
        }

        public static string amtToString(string amt)
        {
            return amtToString(ConvertToDecimal(amt));
        }

        #endregion

        #region dates

        public static DateTimeFormatInfo CreateDateTimeFormatInfo(string pattern, string separator)
        {
            DateTimeFormatInfo info = (DateTimeFormatInfo)CultureInfo.InvariantCulture.DateTimeFormat.Clone();
            info.ShortDatePattern = pattern;
            info.DateSeparator = separator;
            return info;
        }

        /// <summary>
        /// A DateTime stays as it is; null, DBNull and blank text give DateTime.MinValue; text is
        /// read day first (dd/MM/yyyy [hh:mm:ss tt], or yyyy-MM-dd), as the screens write it.
        /// </summary>
        public static DateTime ConvertToDateTime(object value)
        {
            if (value == null || value == DBNull.Value)
                return DateTime.MinValue;
            if (value is DateTime)
                return (DateTime)value;
            string text = Convert.ToString(value);
            if (isBlank(text))
                return DateTime.MinValue;
            return Convert.ToDateTime(text.Trim(), CreateDateTimeFormatInfo(DATE_FORMAT, "/"));
        }

        /// <summary>The same reading as ConvertToDateTime, for text.</summary>
        public static DateTime stringToDateTime(string dateTime)
        {
            return ConvertToDateTime(dateTime);
        }

        /// <summary>The DMS links carry their times as ddMMyyyyHHmmss.</summary>
        public static DateTime ConvertToDateTimeForDMSUrl(string value)
        {
            if (isBlank(value))
                return DateTime.MinValue;
            return DateTime.ParseExact(value.Trim(), "ddMMyyyyHHmmss", CultureInfo.InvariantCulture);
        }

        /// <summary>dd/MM/yyyy hh:mm:ss tt; DateTime.MinValue gives "".</summary>
        public static string DateTimeToString(DateTime dateTime)
        {
            if (dateTime == DateTime.MinValue)
                return string.Empty;
            return dateTime.ToString("dd'/'MM'/'yyyy hh:mm:ss tt", CultureInfo.InvariantCulture);
        }

        public static string DateTimeToString(DateTime? dateTime)
        {
            return dateTime.HasValue ? DateTimeToString(dateTime.Value) : string.Empty;
        }

        public static string DateTimeToString(string dateTime)
        {
            return DateTimeToString(ConvertToDateTime(dateTime));
        }

        /// <summary>dd/MM/yyyy; DateTime.MinValue gives "".</summary>
        public static string DateToString(DateTime date)
        {
            if (date == DateTime.MinValue)
                return string.Empty;
            return date.ToString("dd'/'MM'/'yyyy", CultureInfo.InvariantCulture);
        }

        public static string DateToString(DateTime? date)
        {
            return date.HasValue ? DateToString(date.Value) : string.Empty;
        }

        public static string DateToString(string date)
        {
            return DateToString(ConvertToDateTime(date));
        }

        /// <summary>True when the text is a date written dd/MM/yyyy.</summary>
        public static bool isDateInFormat(string date)
        {
            DateTime result;
            if (isBlank(date))
                return false;
            return DateTime.TryParseExact(date.Trim(), new[] { DATE_FORMAT, "d/M/yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out result);
        }

        /// <summary>True when the date fits the database's datetime range (1753-01-01 to 9999-12-31).</summary>
        public static bool isDateInRange(DateTime date)
        {
            return date >= new DateTime(1753, 1, 1) && date <= new DateTime(9999, 12, 31, 23, 59, 59);
        }

        public static bool isDateInRange(string date)
        {
            if (!isDateInFormat(date))
                return false;
            return isDateInRange(DateTime.ParseExact(date.Trim(), new[] { DATE_FORMAT, "d/M/yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None));
        }

        /// <summary>A duration as hours:minutes ("26:05").</summary>
        public static string ConvertToHours(TimeSpan time)
        {
            return string.Format("{0:00}:{1:00}", (long)Math.Floor(time.TotalHours), Math.Abs(time.Minutes));
        }

        public static DateTime FirstDayOfMonthFromDateTime(int month, int year)
        {
            return new DateTime(year, month, 1);
        }

        public static DateTime LastDayOfMonthFromDateTime(int month, int year)
        {
            return new DateTime(year, month, DateTime.DaysInMonth(year, month));
        }

        #endregion

        #region lists

        public static string getCommaSeparatedStringFromArray<T>(T[] values)
        {
            if (values == null)
                return string.Empty;
            return string.Join(",", values.Select(v => Convert.ToString(v)).ToArray());
        }

        public static string getCommaSeparatedStringFromList<T>(IEnumerable<T> values)
        {
            if (values == null)
                return string.Empty;
            return string.Join(",", values.Select(v => Convert.ToString(v)).ToArray());
        }

        #endregion

        #region log text

        /// <summary>
        /// The parameters of a call for a log line: "key-value#" per entry, a null value shows as
        /// "null".
        /// </summary>
        public static string GiveStringOfParas<TKey, TValue>(IDictionary<TKey, TValue> result)
        {
            if (result == null)
                return "null";
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<TKey, TValue> line in result)
            {
                sb.Append(line.Key);
                sb.Append("-");
                sb.Append(line.Value == null ? "null" : line.Value.ToString());
                sb.Append("#");
            }
            return sb.ToString();
        }

        /// <summary>
        /// The state of an object for a log line: its public properties as "Name=value" pairs
        /// (a simple value is shown as itself, a list as its items' count). A property whose
        /// getter throws shows the exception's type.
        /// </summary>
        public static string InvokeMethods(object obj)
        {
            if (obj == null)
                return "null";
            Type type = obj.GetType();
            if (type.IsPrimitive || obj is string || obj is decimal || obj is DateTime || type.IsEnum)
                return obj.ToString();
            StringBuilder sb = new StringBuilder(type.Name).Append("{");
            bool first = true;
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || property.GetIndexParameters().Length != 0)
                    continue;
                if (!first)
                    sb.Append(", ");
                first = false;
                sb.Append(property.Name).Append("=");
                try
                {
                    object value = property.GetValue(obj, null);
                    if (value == null)
                        sb.Append("null");
                    else if (value is string || !(value is ICollection))
                        sb.Append(value);
                    else
                        sb.Append("[").Append(((ICollection)value).Count).Append(" items]");
                }
                catch (Exception e)
                {
                    sb.Append("<").Append(e.GetType().Name).Append(">");
                }
            }
            return sb.Append("}").ToString();
        }

        /// <summary>
        /// Escapes a field for the '#'-delimited DTO strings (see DtoEncryptDecrypt): '/' is
        /// doubled and '#' becomes "/#"; null gives "".
        /// </summary>
        public static string stringEncryption(string value)
        {
            return new DtoEncryptDecrypt().stringEncryption(value);
        }

        #endregion

        #region xml

        /// <summary>The first element named nodeName whose trimmed text is innerText; null if none.</summary>
        public static XmlNode findXmlNode(XmlDocument xmlDocument, string nodeName, string innerText)
        {
            if (xmlDocument == null)
                return null;
            foreach (XmlNode node in xmlDocument.GetElementsByTagName(nodeName))
            {
                if (string.Equals(node.InnerText == null ? null : node.InnerText.Trim(), innerText, StringComparison.Ordinal))
                    return node;
            }
            return null;
        }

        #endregion
    }

    /// <summary>
    /// The extension-method forms of StringUtil (s.isBlank(), dto.InvokeMethods(), ...). They are
    /// kept apart so that StringUtil's plain static methods stay callable by their bare names
    /// under "using static".
    /// </summary>
    public static class StringUtilExtensions
    {
        public static bool isBlank(this string value)
        {
            return StringUtil.isBlank(value);
        }

        public static bool isNotBlank(this string value)
        {
            return StringUtil.isNotBlank(value);
        }

        public static bool isEmpty(this string value)
        {
            return StringUtil.isEmpty(value);
        }

        public static bool isNotEmpty(this string value)
        {
            return StringUtil.isNotEmpty(value);
        }

        public static bool isEmptyTrim(this string value)
        {
            return StringUtil.isEmptyTrim(value);
        }

        public static string trimToEmpty(this string value)
        {
            return StringUtil.trimToEmpty(value);
        }

        public static bool equalsIgnoreCase(this string value, string other)
        {
            return StringUtil.equalsIgnoreCase(value, other);
        }

        public static bool equalsIgnoreCaseOr(this string value, params string[] others)
        {
            return StringUtil.equalsIgnoreCaseOr(value, others);
        }

        public static string GiveStringOfParas<TKey, TValue>(this IDictionary<TKey, TValue> result)
        {
            return StringUtil.GiveStringOfParas(result);
        }

        public static string InvokeMethods(this object obj)
        {
            return StringUtil.InvokeMethods(obj);
        }

        public static System.DateTime ConvertToDateTime(this string value)
        {
            return StringUtil.ConvertToDateTime(value);
        }

        public static string upperCase(this string value)
        {
            return StringUtil.upperCase(value);
        }

        public static bool IsNumber(this string value)
        {
            return StringUtil.IsNumber(value);
        }
    }
}
