using System;
using System.Globalization;

namespace Utility.Standard.Util
{
    /// <summary>
    /// String extension forms the Enterprise web app (004) calls that StringUtil lacks.
    /// </summary>
    public static partial class StringUtilExtensions
    {
        /// <summary>The DMS links carry their times as ddMMyyyyHHmmss; blank gives DateTime.MinValue.</summary>
        public static DateTime ConvertToDateTimeForDMSUrl(this string value)
        {
            if (StringUtil.isBlank(value))
                return DateTime.MinValue;
            return DateTime.ParseExact(value.Trim(), "ddMMyyyyHHmmss", CultureInfo.InvariantCulture);
        }

        public static bool contains(this string str, string searchStr) { return StringUtil.contains(str, searchStr); }

        public static bool contains(this string str, char searchChar) { return StringUtil.contains(str, searchChar); }

        public static DateTime stringToDateTime(this string dateTime) { return StringUtil.stringToDateTime(dateTime); }

        public static string ChangeToProperCaseForSpecialWords(this string str) { return StringUtil.ChangeToProperCaseForSpecialWords(str); }

        public static string convertZipCode(this string zipCode, string jur) { return StringUtil.convertZipCode(zipCode, jur); }

        public static string trim(this string str) { return StringUtil.trim(str); }

        public static bool IsNotNull(this object obj) { return StringUtil.IsNotNull(obj); }

        /// <summary>True when the text holds none of the characters (blank text holds none).</summary>
        public static bool containsNone(this string str, params char[] invalidChars)
        {
            return str == null || invalidChars == null || str.IndexOfAny(invalidChars) < 0;
        }
    }
}
