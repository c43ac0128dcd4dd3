/*
 * Helpers that test, compare, convert and format strings, numbers and dates as static methods,
 * with a small amount of shared static state. The two constructors exist only to write that state:
 * the date patterns and separator that every date read and write uses, and the Canadian and US
 * jurisdiction lists that IsCanadianJur, IsUSJur and convertZipCode consult. Because the state is
 * static, it should be set before the first date or zip code is handled, and a later constructor
 * call changes it for every caller. Most numeric conversions and amount formatters go through the
 * private toDecimal, and most date readers go through ConvertToDateTime, so a change to either
 * spreads widely. StringUtilExtensions only forwards to the static methods, so values can call
 * them as extension methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;

namespace Utility.Standard.Util
{
    /// <summary>
    /// String, number and date helpers used all over the application.
    /// Comparisons and tests are null-safe: a null string counts as blank and equals nothing but
    /// another null. Conversions never throw for blank or unreadable input: numbers give 0,
    /// dates give DateTime.MinValue, and DateTime.MinValue is written as "".
    /// The date formats and the Canadian and US jurisdiction lists are set once at start by the
    /// constructors (MvcApplicationInitUtil), from Constants.DateFormat and Constants.FullDateFormat.
    /// </summary>
    public class StringUtil
    {
        public const string EMPTY = "";
        public const string Dash = "-";

        /// <summary>
        /// These defaults stay in force until a constructor supplies non-blank patterns.
        /// readFormats, DateToString and isDateInFormat read them on every call.
        /// </summary>
        private static string dateFormat = "MM/dd/yyyy";
        /// <summary>
        /// When dates are written, each "/" in dateFormat and fullDateFormat is replaced by this
        /// separator as a quoted literal.
        /// </summary>
        private static string dateSeparator = "/";
        private static string fullDateFormat = "MM/dd/yyyy hh:mm:ss tt";
        /// <summary>
        /// Both lists start empty rather than null, so IsCanadianJur and IsUSJur can run Any before
        /// any list is set and simply return false.
        /// </summary>
        private static string[] canadianJurList = new string[0];
        private static string[] usJurList = new string[0];

        public StringUtil()
        {
        }

        /// <summary>Sets the date formats and the Canadian jurisdiction list.</summary>
        public StringUtil(string dateFmt, string separator, string fullDateFmt, string[] canadianJurs)
        {
            // Both steps write static fields, so creating an instance changes behaviour for every
            // later caller in the process, not just for this object.
            setDateFormats(dateFmt, separator, fullDateFmt);
            setCanadianJurList(canadianJurs);
        }

        /// <summary>Sets the US jurisdiction list and the date formats.</summary>
        public StringUtil(string[] usJurs, string dateFmt, string separator, string fullDateFmt)
        {
            setDateFormats(dateFmt, separator, fullDateFmt);
            setUSJurList(usJurs);
        }

        /// <summary>
        /// A blank pattern keeps the previous value. The separator is only checked for null, so an
        /// empty or space separator is accepted as given.
        /// </summary>
        private static void setDateFormats(string dateFmt, string separator, string fullDateFmt)
        {
            if (!isBlank(dateFmt))
            {
                dateFormat = dateFmt;
            }
            if (separator != null)
            {
                dateSeparator = separator;
            }
            if (!isBlank(fullDateFmt))
            {
                fullDateFormat = fullDateFmt;
            }
        }

        public static string DateFormat
        {
            get { return dateFormat; }
        }

        public static string FullDateFormat
        {
            get { return fullDateFormat; }
        }

        public static void setCanadianJurList(string[] jurs)
        {
            // The caller's array is kept by reference, so later changes to its elements show up in
            // the lookups. Null becomes an empty list.
            canadianJurList = jurs ?? new string[0];
        }

        public static void setUSJurList(string[] jurs)
        {
            usJurList = jurs ?? new string[0];
        }

        public static bool IsCanadianJur(string jur)
        {
            // Both the entry and the argument are trimmed and compared without case, so " on"
            // matches an entry "ON ". A null entry never matches, because trim returns null and
            // the ordinal comparison with text fails.
            return !isBlank(jur) && canadianJurList.Any(a => equalsIgnoreCase(trim(a), jur.Trim()));
        }

        public static bool IsUSJur(string jur)
        {
            return !isBlank(jur) && usJurList.Any(a => equalsIgnoreCase(trim(a), jur.Trim()));
        }

        #region Blank, empty and null tests

        public static bool isBlank(string str)
        {
            // Text made only of whitespace counts as blank, not just null or "".
            return str == null || str.Trim().Length == 0;
        }

        public static bool isBlank(object obj)
        {
            // DBNull.Value counts as blank, so raw database column values can be tested directly.
            // Any object whose ToString is whitespace is blank too.
            return obj == null || obj == DBNull.Value || isBlank(obj.ToString());
        }

        public static bool isNotBlank(string str)
        {
            return !isBlank(str);
        }

        public static bool isNotBlank(object obj)
        {
            return !isBlank(obj);
        }

        /// <summary>True when every value is not blank (and at least one is given).</summary>
        public static bool isNotBlankAll(params string[] strs)
        {
            // An empty argument list gives false here, whereas All alone would give true for an
            // empty sequence.
            return strs != null && strs.Length > 0 && strs.All(isNotBlank);
        }

        /// <summary>True when at least one value is not blank.</summary>
        public static bool isNotBlankAny(params string[] strs)
        {
            return strs != null && strs.Any(isNotBlank);
        }

        public static bool isEmpty(string str)
        {
            return string.IsNullOrEmpty(str);
        }

        public static bool isEmpty(object obj)
        {
            // Unlike isBlank, there is no trimming, so an object whose text is " " is not empty.
            return obj == null || obj == DBNull.Value || obj.ToString().Length == 0;
        }

        public static bool isNotEmpty(string str)
        {
            return !string.IsNullOrEmpty(str);
        }

        public static bool isNotEmpty(object obj)
        {
            return !isEmpty(obj);
        }

        public static bool isEmptyTrim(string str)
        {
            // Same result as isBlank: whitespace-only text counts as empty.
            return isBlank(str);
        }

        public static bool isEmptyTrim(object obj)
        {
            return isBlank(obj);
        }

        public static bool notNullNotEmpty(string str)
        {
            return isNotEmpty(str);
        }

        public static bool isNull(object obj)
        {
            return obj == null || obj == DBNull.Value;
        }

        public static bool IsNotNull(object obj)
        {
            return !isNull(obj);
        }

        public static bool isNotNullAndGtZeroInt(object obj)
        {
            // The value is truncated to a whole number first, so "0.9" becomes 0 and fails the
            // test. Unreadable text also becomes 0 and gives false.
            return !isBlank(obj) && ConvertToLongInt(obj) > 0;
        }

        public static bool isNotNullAndLtZeroInt(object obj)
        {
            // Truncation toward zero means "-0.5" becomes 0 and is not counted as below zero.
            return !isBlank(obj) && ConvertToLongInt(obj) < 0;
        }

        #endregion

        #region Comparisons

        public static bool equals(string str1, string str2)
        {
            // Ordinal and case-sensitive. Two nulls are equal, and null never equals "".
            return string.Equals(str1, str2, StringComparison.Ordinal);
        }

        public static bool equals(object obj1, object obj2)
        {
            return isEqual(obj1, obj2);
        }

        public static bool equalsIgnoreCase(string str1, string str2)
        {
            return string.Equals(str1, str2, StringComparison.OrdinalIgnoreCase);
        }

        public static bool equalsIgnoreCase(object obj1, object obj2)
        {
            // Objects are compared by their ToString text, so the int 1 and the string "1" are
            // equal here, unlike in isEqual.
            return equalsIgnoreCase(obj1 == null ? null : obj1.ToString(), obj2 == null ? null : obj2.ToString());
        }

        public static bool notNullEqualsIgnoreCase(string str1, string str2)
        {
            // A null first argument gives false even when the second is also null, which is the
            // difference from equalsIgnoreCase.
            return str1 != null && equalsIgnoreCase(str1, str2);
        }

        /// <summary>True when str equals (ignoring case) any of the values.</summary>
        public static bool equalsIgnoreCaseOr(string str, params string[] values)
        {
            // A null str matches a null entry in the list. A null or empty list gives false.
            if (values == null)
            {
                return false;
            }
            foreach (string value in values)
            {
                if (equalsIgnoreCase(str, value))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool equalsIgnoreCaseOr(string str, IEnumerable<string> values)
        {
            return values != null && equalsIgnoreCaseOr(str, values.ToArray());
        }

        /// <summary>True when every value equals str (ignoring case).</summary>
        public static bool equalsIgnoreCaseAnd(string str, params string[] values)
        {
            // An empty list gives false, so a vacuous match is never reported.
            if (values == null || values.Length == 0)
            {
                return false;
            }
            foreach (string value in values)
            {
                if (!equalsIgnoreCase(str, value))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>Equality of two values of any type (numbers of different types compare by value).</summary>
        public static bool isEqual(object obj1, object obj2)
        {
            // null and DBNull.Value are treated alike, so a null compared with DBNull.Value is
            // equal.
            if (isNull(obj1) && isNull(obj2))
            {
                return true;
            }
            if (isNull(obj1) || isNull(obj2))
            {
                return false;
            }
            // Equals covers same-type values. Boxed values of different numeric types, such as int
            // 5 and long 5, fail here and are compared by value below.
            if (obj1.Equals(obj2))
            {
                return true;
            }
            if (IsNumericType(obj1) && IsNumericType(obj2))
            {
                // Both sides are widened to decimal, so 5 (int) and 5.0 (double) are equal. A NaN,
                // infinite or very large float or double makes Convert.ToDecimal throw
                // OverflowException. Text is never numeric here, so "5" and 5 stay unequal.
                return Convert.ToDecimal(obj1, CultureInfo.InvariantCulture) == Convert.ToDecimal(obj2, CultureInfo.InvariantCulture);
            }
            return false;
        }

        public static bool isEqual(string str1, string str2)
        {
            return equals(str1, str2);
        }

        /// <summary>Compares two numeric strings by value ("007" equals "7"); otherwise as text.</summary>
        public static bool IsEqualNumericStrings(string str1, string str2)
        {
            decimal d1, d2;
            // NumberStyles.Any accepts signs, grouping, decimals, exponents and parentheses, so
            // "1,000" equals "1000" and "007" equals "7".
            if (decimal.TryParse(trimToEmpty(str1), NumberStyles.Any, CultureInfo.InvariantCulture, out d1)
                && decimal.TryParse(trimToEmpty(str2), NumberStyles.Any, CultureInfo.InvariantCulture, out d2))
            {
                return d1 == d2;
            }
            // If either side is not a number, the trimmed texts are compared without case, so "
            // abc" equals "ABC".
            return equalsIgnoreCase(trimToEmpty(str1), trimToEmpty(str2));
        }

        public static bool contains(string str, string searchStr)
        {
            // Either null gives false. An empty searchStr is found in any non-null string.
            return str != null && searchStr != null && str.Contains(searchStr);
        }

        public static bool contains(string str, char searchChar)
        {
            return str != null && str.IndexOf(searchChar) >= 0;
        }

        public static bool containsIgnoreCase(string str, string searchStr)
        {
            return str != null && searchStr != null && str.IndexOf(searchStr, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static bool IsNumericType(object obj)
        {
            // bool, char and enums are not counted as numeric; toDecimal handles bool and enums in
            // separate branches.
            return obj is byte || obj is sbyte || obj is short || obj is ushort || obj is int || obj is uint
                || obj is long || obj is ulong || obj is float || obj is double || obj is decimal;
        }

        #endregion

        #region Trim, case and parts

        public static string trim(string str)
        {
            return str == null ? null : str.Trim();
        }

        public static string trimToEmpty(string str)
        {
            return str == null ? string.Empty : str.Trim();
        }

        public static string trimToEmpty(object obj)
        {
            // DBNull.Value gives "" as well as null.
            return isNull(obj) ? string.Empty : obj.ToString().Trim();
        }

        public static string trimToNull(string str)
        {
            string trimmed = trim(str);
            // Whitespace-only text gives null, not "".
            return string.IsNullOrEmpty(trimmed) ? null : trimmed;
        }

        public static string defaultIfEmpty(string str, string defaultStr)
        {
            // No trimming is done, so " " is returned as it is rather than replaced by the
            // default.
            return isEmpty(str) ? defaultStr : str;
        }

        public static string upperCase(string str)
        {
            // ToUpper and ToLower follow the current culture's casing rules.
            return str == null ? null : str.ToUpper();
        }

        public static string lowerCase(string str)
        {
            return str == null ? null : str.ToLower();
        }

        /// <summary>A file path as Windows finds it ("\\" joins, names in any case): on this machine, the path as given if
        /// it exists, else the entry of its "/" folder whose name (its "\\" joins part of it, as this machine wrote it) matches
        /// case aside, else "/" joins and an existing entry of the same name, case aside, is taken.</summary>
        public static string resolvePath(string path)
        {
            // An existing path, in the form it was passed, always wins. The lookups below run only
            // when the exact spelling is not found.
            if (File.Exists(path) || Directory.Exists(path)) return path;
            string folder = Path.GetDirectoryName(path ?? string.Empty);
            // First try: when the path contains backslashes and its folder can be resolved, an
            // entry of that folder whose name matches without case is returned. The recursive
            // resolvePath call also replaces folder with its resolved form.
            if ((path ?? string.Empty).Contains('\\') && !string.IsNullOrEmpty(folder) && Directory.Exists(folder = resolvePath(folder)))
            {
                string written = Directory.EnumerateFileSystemEntries(folder).FirstOrDefault(e => string.Equals(Path.GetFileName(e), Path.GetFileName(path), StringComparison.OrdinalIgnoreCase));
                if (written != null) return written;
            }
            // Second try: backslashes become "/". A path that then exists, or one with no folder
            // part, is returned in that form.
            string p = (path ?? string.Empty).Replace('\\', '/');
            string dir = Path.GetDirectoryName(p);
            if (File.Exists(p) || Directory.Exists(p) || string.IsNullOrEmpty(dir)) return p;
            // Each recursion works on a shorter parent, so it ends once a parent exists or has no
            // folder part. For "Templates\\Fee.RDLC" with an existing "Templates" folder holding
            // "fee.rdlc", the result is that folder's "fee.rdlc" entry.
            dir = resolvePath(dir);
            string name = Path.GetFileName(p);
            string found = Directory.Exists(dir) ? Directory.EnumerateFileSystemEntries(dir)
                .FirstOrDefault(e => string.Equals(Path.GetFileName(e), name, StringComparison.OrdinalIgnoreCase)) : null;
            // When nothing matches, the name is joined to the resolved folder, so the returned
            // path may not exist. Callers must still check before opening it.
            return found ?? Path.Combine(dir, name);
        }

        /// <summary>Characters from start up to end (exclusive), cut to the string's length.</summary>
        public static string substring(string str, int start, int end)
        {
            // A null string stays null. The range is clamped rather than rejected, so
            // substring("ABCDE", 3, 10) gives "DE", and a start at or past the end gives "".
            if (str == null)
            {
                return null;
            }
            if (start < 0)
            {
                start = 0;
            }
            if (end > str.Length)
            {
                end = str.Length;
            }
            if (start >= end)
            {
                return string.Empty;
            }
            return str.Substring(start, end - start);
        }

        public static string substring(string str, int start)
        {
            if (str == null)
            {
                return null;
            }
            // A negative start counts as 0, and a start past the end gives "" rather than
            // throwing.
            if (start < 0)
            {
                start = 0;
            }
            return start >= str.Length ? string.Empty : str.Substring(start);
        }

        public static string left(string str, int len)
        {
            if (str == null)
            {
                return null;
            }
            // A negative length gives "". A length longer than the string returns the whole
            // string.
            if (len < 0)
            {
                return string.Empty;
            }
            return str.Length <= len ? str : str.Substring(0, len);
        }

        public static string substringBefore(string str, string separator)
        {
            // A null separator returns str unchanged. An empty separator is found at position 0
            // and gives "". For example, "A-B-C" with "-" gives "A".
            if (isEmpty(str) || separator == null)
            {
                return str;
            }
            int pos = str.IndexOf(separator, StringComparison.Ordinal);
            return pos < 0 ? str : str.Substring(0, pos);
        }

        public static string substringAfterLast(string str, string separator)
        {
            if (isEmpty(str))
            {
                return str;
            }
            if (isEmpty(separator))
            {
                return string.Empty;
            }
            int pos = str.LastIndexOf(separator, StringComparison.Ordinal);
            // A separator that is missing or at the very end gives "". For example, "a/b/c" with
            // "/" gives "c", but "a/b/" gives "".
            if (pos < 0 || pos == str.Length - separator.Length)
            {
                return string.Empty;
            }
            return str.Substring(pos + separator.Length);
        }

        public static string removeStart(string str, string remove)
        {
            if (isEmpty(str) || isEmpty(remove))
            {
                return str;
            }
            // The match is ordinal and case-sensitive, and at most one occurrence is removed.
            return str.StartsWith(remove, StringComparison.Ordinal) ? str.Substring(remove.Length) : str;
        }

        public static string removeEnd(string str, string remove)
        {
            if (isEmpty(str) || isEmpty(remove))
            {
                return str;
            }
            return str.EndsWith(remove, StringComparison.Ordinal) ? str.Substring(0, str.Length - remove.Length) : str;
        }

        public static string removeChar(string str, char remove)
        {
            return str == null ? null : str.Replace(remove.ToString(), string.Empty);
        }

        public static string replace(string text, string searchString, string replacement)
        {
            // A null replacement leaves the text unchanged instead of deleting the matches.
            // Otherwise every occurrence is replaced by ordinal comparison.
            if (isEmpty(text) || isEmpty(searchString) || replacement == null)
            {
                return text;
            }
            return text.Replace(searchString, replacement);
        }

        /// <summary>Removes control characters (and trims).</summary>
        public static string clean(string str)
        {
            if (str == null)
            {
                return null;
            }
            // Tabs and line breaks are control characters, so they are removed even from the
            // middle of the text, not only from its ends.
            return new string(str.Where(c => !char.IsControl(c)).ToArray()).Trim();
        }

        /// <summary>Keeps letters, digits, '.', '_' and '-' (a safe file name).</summary>
        public static string removeSpecialCharacter(string str)
        {
            if (str == null)
            {
                return null;
            }
            // Spaces and non-ASCII letters are removed too; only the listed ASCII characters
            // survive.
            return Regex.Replace(str, @"[^A-Za-z0-9._\-]", string.Empty);
        }

        /// <summary>Only the digits of the text: "(416) 555-1234" gives "4165551234".</summary>
        public static string getNumeric(string str)
        {
            if (str == null)
            {
                return null;
            }
            // Signs and decimal points are dropped as well, so "-12.5" gives "125". Only ASCII
            // digits are kept.
            return new string(str.Where(c => c >= '0' && c <= '9').ToArray());
        }

        public static string getForwardSlash()
        {
            return "/";
        }

        public static string repeat(string str, int count)
        {
            if (str == null)
            {
                return null;
            }
            // A count of zero or less gives "". The builder is sized up front for the full result.
            if (count <= 0)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder(str.Length * count);
            for (int i = 0; i < count; i++)
            {
                sb.Append(str);
            }
            return sb.ToString();
        }

        public static string repeat(char ch, int count)
        {
            return count <= 0 ? string.Empty : new string(ch, count);
        }

        #endregion

        #region Padding (fixed-width fields)

        public static string leftPad(string str, int size)
        {
            return leftPad(str, size, ' ');
        }

        public static string leftPad(string str, int size, char padChar)
        {
            if (str == null)
            {
                str = string.Empty;
            }
            // A value already at or over the size is returned untouched and never cut; the
            // overload with cut handles that.
            return str.Length >= size ? str : str.PadLeft(size, padChar);
        }

        /// <summary>With cut true, a longer value is cut to the field's size.</summary>
        public static string leftPad(string str, int size, char padChar, bool cut)
        {
            string padded = leftPad(str, size, padChar);
            // Only the leading characters are kept when cutting, so "12345" in a field of 3 gives
            // "123".
            return cut && padded.Length > size ? padded.Substring(0, size) : padded;
        }

        public static string leftPad(string str, int size, string padStr)
        {
            // Only the first character of padStr is used, and an empty or null padStr falls back
            // to a space.
            return leftPad(str, size, isEmpty(padStr) ? ' ' : padStr[0]);
        }

        public static string rightPad(string str, int size)
        {
            return rightPad(str, size, ' ');
        }

        public static string rightPad(string str, int size, char padChar)
        {
            if (str == null)
            {
                str = string.Empty;
            }
            return str.Length >= size ? str : str.PadRight(size, padChar);
        }

        public static string rightPad(string str, int size, char padChar, bool cut)
        {
            string padded = rightPad(str, size, padChar);
            return cut && padded.Length > size ? padded.Substring(0, size) : padded;
        }

        public static string rightPad(string str, int size, string padStr)
        {
            return rightPad(str, size, isEmpty(padStr) ? ' ' : padStr[0]);
        }

        /// <summary>Centres the text in a field of the given size, padded with spaces.</summary>
        public static string center(string str, int size)
        {
            return center(str, size, ' ');
        }

        public static string center(string str, int size, char padChar)
        {
            if (str == null)
            {
                str = string.Empty;
            }
            // A field no wider than the text returns the text unchanged. For "AB" in 7, the 5 pads
            // split as 2 on the left and 3 on the right, giving "  AB   ", so an odd pad goes to
            // the right.
            int pads = size - str.Length;
            if (pads <= 0)
            {
                return str;
            }
            str = leftPad(str, str.Length + pads / 2, padChar);
            return rightPad(str, size, padChar);
        }

        public static string center(string str, int size, string padStr)
        {
            return center(str, size, isEmpty(padStr) ? ' ' : padStr[0]);
        }

        /// <summary>Pads every run of digits with zeros to the given length, so that "A7" sorts before "A10".</summary>
        public static string PadNumbers(string input, int length)
        {
            if (input == null)
            {
                return null;
            }
            // Digit runs already at least as long as the target length are left as they are. "A7"
            // with length 3 gives "A007".
            return Regex.Replace(input, "[0-9]+", m => m.Value.PadLeft(length, '0'));
        }

        #endregion

        #region Number conversions

        private static string numberText(object value)
        {
            if (isNull(value))
            {
                return null;
            }
            // Gives null for text that is blank after trimming, so toDecimal can treat it as
            // unreadable.
            string text = value.ToString().Trim();
            return text.Length == 0 ? null : text;
        }

        private static decimal toDecimal(object value)
        {
            if (isNull(value))
            {
                return 0;
            }
            if (value is bool)
            {
                // true reads as 1 and false as 0.
                return (bool)value ? 1 : 0;
            }
            if (IsNumericType(value))
            {
                return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            }
            if (value is Enum)
            {
                // An enum converts to its underlying number, not to its name.
                return Convert.ToInt64(value, CultureInfo.InvariantCulture);
            }
            string text = numberText(value);
            decimal result;
            // The current culture is tried first and the invariant culture second, so when both
            // can read the text, the current culture's reading is used. Under a culture that
            // writes amounts as "$1,234.50", that text reads as 1234.50.
            if (text != null && (decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out result)
                || decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out result)))
            {
                return result;
            }
            // Unreadable text gives 0, so a caller cannot tell it apart from a real "0".
            return 0;
        }

        public static int ConvertToInt(object value)
        {
            if (value is int)
            {
                return (int)value;
            }
            // The fraction is truncated toward zero, so "7.9" gives 7 and "-7.9" gives -7. A value
            // outside int's range makes the decimal-to-int conversion throw OverflowException.
            return (int)Math.Truncate(toDecimal(value));
        }

        public static short ConvertToShort(object value)
        {
            if (value is short)
            {
                return (short)value;
            }
            // As with ConvertToInt, the fraction is truncated, and a value outside short's range
            // throws OverflowException.
            return (short)Math.Truncate(toDecimal(value));
        }

        public static long ConvertToLongInt(object value)
        {
            if (value is long)
            {
                return (long)value;
            }
            // A boxed long is returned directly. Anything else is truncated through decimal, and a
            // value outside long's range throws OverflowException.
            return (long)Math.Truncate(toDecimal(value));
        }

        public static decimal ConvertToDecimal(object value)
        {
            return toDecimal(value);
        }

        public static double ConvertToDouble(object value)
        {
            if (value is double)
            {
                return (double)value;
            }
            // A boxed double is kept exactly. Anything else, including a float, goes through
            // decimal first.
            return (double)toDecimal(value);
        }

        /// <summary>"Y", "YES", "TRUE", "T", "1" and "ON" (any case) are true; anything else is false.</summary>
        public static bool ConvertToBool(object value)
        {
            if (value is bool)
            {
                return (bool)value;
            }
            // Values are turned into trimmed text first, so "yes " and the number 1 are true,
            // while "2", "N" and null are false.
            return equalsIgnoreCaseOr(trimToEmpty(value), "Y", "YES", "TRUE", "T", "1", "ON");
        }

        /// <summary>Kilograms to pounds, rounded to whole pounds.</summary>
        public static decimal ConvertKgtoLb(object kilograms)
        {
            // For example, 100 kg gives 220.462, which rounds to 220 lb. An exact half rounds up
            // in size, away from zero.
            return Math.Round(toDecimal(kilograms) * 2.20462m, 0, MidpointRounding.AwayFromZero);
        }

        /// <summary>True when the text holds digits only.</summary>
        public static bool isNumeric(string str)
        {
            // Only ASCII digits count, so "-1", "1.5" and "" are all false.
            return !isEmpty(str) && str.All(c => c >= '0' && c <= '9');
        }

        /// <summary>True when the text reads as a number (sign and decimals allowed).</summary>
        public static bool IsNumber(string str)
        {
            decimal result;
            // Only invariant-culture forms are accepted: signs, grouping and a decimal point, so
            // "1,234.5" is true but "1e3" and "$5" are false.
            return !isBlank(str) && decimal.TryParse(str.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out result);
        }

        public static bool isAlpha(string str)
        {
            // char.IsLetter also accepts non-ASCII letters, so accented names pass.
            return !isEmpty(str) && str.All(char.IsLetter);
        }

        public static bool isAlphanumeric(string str)
        {
            return !isEmpty(str) && str.All(char.IsLetterOrDigit);
        }

        public static bool isAlphanumericSpace(string str)
        {
            // Unlike isAlpha and isAlphanumeric, an empty string gives true, because All over no
            // characters is true.
            return str != null && str.All(c => char.IsLetterOrDigit(c) || c == ' ');
        }

        /// <summary>Amount with dollar sign and grouping: 1234567.5 gives "$1,234,567.50".</summary>
        public static string amtToString(decimal amt)
        {
            return amtToString(amt, true);
        }

        /// <summary>With withDollarSign false the sign is left out: "1,234,567.50".</summary>
        public static string amtToString(decimal amt, bool withDollarSign)
        {
            // The current culture's separators are used. Negative amounts put the minus after the
            // sign, so -5 gives "$-5.00". Zero gives "$0.00".
            return (withDollarSign ? "$" : string.Empty) + amt.ToString("#,###,##0.00");
        }

        public static string amtToString(double amt)
        {
            // A NaN or infinite double makes the cast to decimal throw OverflowException.
            return amtToString((decimal)amt, true);
        }

        public static string amtToString(double amt, bool withDollarSign)
        {
            return amtToString((decimal)amt, withDollarSign);
        }

        public static string amtToString(decimal? amt, bool withDollarSign)
        {
            // A null amount is written as zero, "$0.00" with the sign.
            return amtToString(amt ?? 0, withDollarSign);
        }

        public static string amtToString(string amt, bool withDollarSign)
        {
            // Text is read by toDecimal, so unreadable text is written as 0.00.
            return amtToString(toDecimal(amt), withDollarSign);
        }

        /// <summary>Whole number with grouping: 1234567 gives "1,234,567".</summary>
        public static string numberToString(long number)
        {
            // Zero gives "0" because the last placeholder is a 0. In the decimal overload,
            // fractions are rounded to a whole number, not truncated.
            return number.ToString("#,###,##0");
        }

        public static string numberToString(decimal number)
        {
            return number.ToString("#,###,##0");
        }

        public static string numberToString(object number)
        {
            return numberToString(toDecimal(number));
        }

        public static string longToString(long number)
        {
            return number.ToString("#,###,##0");
        }

        /// <summary>Two decimals with grouping: 1234.5 gives "1,234.50".</summary>
        public static string decimalToString(decimal number)
        {
            // Always two decimals, so 0.5 gives "0.50". Grouping uses the current culture's group
            // separator.
            return number.ToString("###,###,###,###0.00");
        }

        public static string decimalToString(double number)
        {
            return decimalToString((decimal)number);
        }

        /// <summary>
        /// The ones table covers 0 to 19 and tens covers the multiples of ten from 20 up. The first
        /// two tens entries are placeholders so that number / 10 can index the table directly.
        /// </summary>
        private static readonly string[] ones = { "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten",
            "eleven", "twelve", "thirteen", "fourteen", "fifteen", "sixteen", "seventeen", "eighteen", "nineteen" };
        private static readonly string[] tens = { "", "", "twenty", "thirty", "forty", "fifty", "sixty", "seventy", "eighty", "ninety" };

        /// <summary>A whole number in English words: 21 gives "Twenty One".</summary>
        public static string AmountInWords(long number)
        {
            if (number == 0)
            {
                // Zero is handled here, because words returns "" for 0 so that round numbers like
                // 100 get no trailing "zero".
                return CharsToTitleCase(ones[0]);
            }
            if (number < 0)
            {
                // The sign is handled once, then the positive value is spelled out, so -21 gives
                // "Minus Twenty One".
                return "Minus " + AmountInWords(-number);
            }
            // words builds lower-case text. Title casing then capitalises each word.
            return CharsToTitleCase(words(number).Trim());
        }

        private static string words(long number)
        {
            if (number == 0)
            {
                return string.Empty;
            }
            if (number < 20)
            {
                return ones[number];
            }
            if (number < 100)
            {
                // For 45, tens[4] gives "forty" and ones[5] gives "five", making "forty five". For
                // 40 there is no trailing word.
                return tens[number / 10] + (number % 10 > 0 ? " " + ones[number % 10] : string.Empty);
            }
            if (number < 1000)
            {
                // For 305, "three hundred" is followed by words(5), giving "three hundred five".
                // No "and" is inserted.
                return ones[number / 100] + " hundred" + (number % 100 > 0 ? " " + words(number % 100) : string.Empty);
            }
            // The scales run from largest to smallest, so the first that fits splits the number.
            // 1234 becomes words(1) + " thousand " + words(234), giving "one thousand two hundred
            // thirty four". A quotient of 1000 or more recurses, so 10^15 gives "one thousand
            // trillion".
            long[] scales = { 1000000000000L, 1000000000L, 1000000L, 1000L };
            string[] names = { " trillion", " billion", " million", " thousand" };
            for (int i = 0; i < scales.Length; i++)
            {
                if (number >= scales[i])
                {
                    return words(number / scales[i]) + names[i] + (number % scales[i] > 0 ? " " + words(number % scales[i]) : string.Empty);
                }
            }
            return string.Empty;
        }

        #endregion

        #region Case of words

        /// <summary>Each word starts with a capital and goes on in lower case.</summary>
        public static string CharsToTitleCase(string str)
        {
            if (isEmpty(str))
            {
                return str;
            }
            // Lowering first is needed because TextInfo.ToTitleCase leaves fully upper-case words
            // unchanged. With it, "IRP ACCOUNT" becomes "Irp Account". The current culture's
            // casing rules apply.
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(str.ToLower());
        }

        public static string ChangeToProperCase(string str)
        {
            return CharsToTitleCase(str);
        }

        /// <summary>
        /// Proper case, but words written with an underscore (codes like "IN_PROGRESS") become
        /// separate words, and short words of up to three capitals (codes like "IRP", "US") stay as
        /// they are.
        /// </summary>
        public static string ChangeToProperCaseForSpecialWords(string str)
        {
            if (isEmpty(str))
            {
                return str;
            }
            // Underscores become spaces before splitting, so "IRP_IN_PROGRESS" gives "IRP IN
            // Progress". Repeated spaces produce empty parts, which Join restores, so the original
            // spacing is kept.
            string[] parts = str.Replace('_', ' ').Split(' ');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i];
                // A part is kept as it is only when it has at most three characters and no
                // lower-case letter. "new" becomes "New", and "US" or "A1" stay unchanged.
                if (part.Length > 3 || part.Any(char.IsLower))
                {
                    parts[i] = CharsToTitleCase(part);
                }
            }
            return string.Join(" ", parts);
        }

        #endregion

        #region Lists

        /// <summary>The values quoted and comma-separated, for an SQL IN list: 'A','B','C'.</summary>
        public static string getCommaSeparatedStringFromArray<T>(T[] values)
        {
            if (values == null || values.Length == 0)
            {
                return string.Empty;
            }
            // Embedded quotes are doubled, so O'Brien becomes 'O''Brien'. A null element becomes
            // ''. An empty or null array gives "", which the caller must handle before building an
            // IN clause.
            return string.Join(",", values.Select(a => "'" + Convert.ToString(a).Replace("'", "''") + "'"));
        }

        /// <summary>The values comma-separated: A,B,C.</summary>
        public static string getCommaSeparatedStringFromList<T>(IEnumerable<T> values)
        {
            if (values == null)
            {
                return string.Empty;
            }
            // Values are not quoted or escaped, and null elements become empty text between the
            // commas.
            return string.Join(",", values.Select(a => Convert.ToString(a)));
        }

        public static string join<T>(IEnumerable<T> values, string separator)
        {
            // A null sequence gives null, not "". A null separator joins with nothing.
            return values == null ? null : string.Join(separator ?? string.Empty, values);
        }

        public static string join<T>(IEnumerable<T> values, char separator)
        {
            return values == null ? null : string.Join(separator.ToString(), values);
        }

        public static string join<T>(IEnumerable<T> values)
        {
            return join(values, string.Empty);
        }

        #endregion

        #region Dates

        public static DateTimeFormatInfo CreateDateTimeFormatInfo(string pattern, string separator)
        {
            // The invariant culture's format info is read-only, so a writable clone is changed
            // instead. The pattern's "/" then matches the given separator.
            DateTimeFormatInfo info = (DateTimeFormatInfo)CultureInfo.InvariantCulture.DateTimeFormat.Clone();
            info.ShortDatePattern = pattern;
            info.DateSeparator = separator;
            return info;
        }

        private static string[] readFormats()
        {
            // The list is rebuilt on every call, so patterns set by a constructor after start-up
            // are picked up. The application's own patterns come first, followed by fixed ISO and
            // compact forms.
            return new string[] { dateFormat, fullDateFormat, dateFormat + " HH:mm:ss", dateFormat + " hh:mm:ss tt", dateFormat + " HH:mm",
                "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-ddTHH:mm:ss.fffffff",
                "yyyyMMdd", "yyyyMMddHHmmss" };
        }

        /// <summary>
        /// Reads a date: a DateTime is kept; a text is read in the application's date format (with
        /// or without time), in ISO form, or as the current culture writes it. Blank or unreadable
        /// input gives DateTime.MinValue.
        /// </summary>
        public static DateTime ConvertToDateTime(object value)
        {
            // null and DBNull.Value both give DateTime.MinValue.
            if (isNull(value))
            {
                return DateTime.MinValue;
            }
            if (value is DateTime)
            {
                return (DateTime)value;
            }
            if (value is DateTimeOffset)
            {
                // The offset is dropped and the clock time is kept, with no conversion to local or
                // UTC time.
                return ((DateTimeOffset)value).DateTime;
            }
            string text = value.ToString().Trim();
            if (text.Length == 0)
            {
                return DateTime.MinValue;
            }
            DateTime result;
            // Reading the exact patterns first means the application's month and day order wins
            // over whatever order the current culture would assume.
            if (DateTime.TryParseExact(text, readFormats(), CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out result))
            {
                return result;
            }
            // The current culture is tried before the invariant culture, so for text outside the
            // listed patterns, ambiguous day and month order follows the current culture.
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out result))
            {
                return result;
            }
            if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out result))
            {
                return result;
            }
            return DateTime.MinValue;
        }

        public static DateTime stringToDateTime(string dateTime)
        {
            // Same rules as ConvertToDateTime, including DateTime.MinValue for blank or unreadable
            // text.
            return ConvertToDateTime(dateTime);
        }

        public static DateTime stringToDateTime(DateTime dateTime)
        {
            return dateTime;
        }

        /// <summary>Date in the URL form of the document system: yyyyMMddHHmmss, or any form ConvertToDateTime reads.</summary>
        public static DateTime ConvertToDateTimeForDMSUrl(string value)
        {
            DateTime result;
            // The compact forms are tried first because the general reader might not recognise
            // text that is only digits. A null value goes on to ConvertToDateTime and gives
            // DateTime.MinValue.
            if (value != null && DateTime.TryParseExact(value.Trim(), new string[] { "yyyyMMddHHmmss", "yyyyMMddHHmm", "yyyyMMdd", "yyyy-MM-ddTHH:mm:ss" },
                CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
            {
                return result;
            }
            return ConvertToDateTime(value);
        }

        /// <summary>The date in the application's date format; DateTime.MinValue gives "".</summary>
        public static string DateToString(DateTime date)
        {
            if (date == DateTime.MinValue)
            {
                return string.Empty;
            }
            // In a .NET custom pattern, "/" stands for the culture's separator, so it is replaced
            // by the application's separator in quotes to make it literal. With "MM/dd/yyyy" and
            // "-", the pattern becomes MM'-'dd'-'yyyy and days are written with dashes.
            return date.ToString(dateFormat.Replace("/", "'" + dateSeparator + "'"), CultureInfo.InvariantCulture);
        }

        public static string DateToString(DateTime? date)
        {
            return date.HasValue ? DateToString(date.Value) : string.Empty;
        }

        public static string DateToString(DateTime date, string format)
        {
            // The given pattern is used as it is, with the invariant culture, so any "/" in it is
            // written as "/".
            return date == DateTime.MinValue ? string.Empty : date.ToString(format, CultureInfo.InvariantCulture);
        }

        public static string DateToString(object date)
        {
            // The value is first read by ConvertToDateTime, so unreadable text is written as "".
            return DateToString(ConvertToDateTime(date));
        }

        public static string dateStringNoTime(DateTime date)
        {
            // The time is dropped first. DateTime.MinValue still gives "".
            return DateToString(date.Date);
        }

        /// <summary>Date and time in the application's full format; DateTime.MinValue gives "".</summary>
        public static string DateTimeToString(DateTime dateTime)
        {
            if (dateTime == DateTime.MinValue)
            {
                return string.Empty;
            }
            // The same separator replacement as DateToString, applied to the full date-and-time
            // pattern. With the default pattern, the hour is on a 12-hour clock followed by AM or
            // PM.
            return dateTime.ToString(fullDateFormat.Replace("/", "'" + dateSeparator + "'"), CultureInfo.InvariantCulture);
        }

        public static string DateTimeToString(DateTime? dateTime)
        {
            return dateTime.HasValue ? DateTimeToString(dateTime.Value) : string.Empty;
        }

        public static string DateTimeToString(object dateTime)
        {
            return DateTimeToString(ConvertToDateTime(dateTime));
        }

        /// <summary>True when the text is a date written in the application's date format.</summary>
        public static bool isDateInFormat(string date)
        {
            // Its callers also hand it dates written with their time (DateTime in FullDateFormat, as BusinessDay's
            // ValidateDate calls do).
            return isDateInFormat(date, dateFormat, dateSeparator) || isDateInFormat(date, fullDateFormat, dateSeparator);
        }

        public static bool isDateInFormat(string date, string format, string separator)
        {
            DateTime result;
            // The "/" in format matches the given separator, or the application's separator when
            // null is passed. With "MM/dd/yyyy" and "-", only text like MM-dd-yyyy passes, and
            // two-digit months and days are required.
            return !isBlank(date) && DateTime.TryParseExact(date.Trim(), format, CreateDateTimeFormatInfo(format, separator ?? dateSeparator), DateTimeStyles.None, out result);
        }

        /// <summary>True when the text is a date (and time) that ConvertToDateTime can read.</summary>
        public static bool isValidDateTime(string dateTime)
        {
            // Text that reads as DateTime.MinValue itself counts as invalid, the same as
            // unreadable text.
            return !isBlank(dateTime) && ConvertToDateTime(dateTime) != DateTime.MinValue;
        }

        /// <summary>True when the date lies in the range SQL Server's datetime can hold (1753-01-01 to 9999-12-31).</summary>
        public static bool isDateInRange(DateTime date)
        {
            return date >= new DateTime(1753, 1, 1) && date <= new DateTime(9999, 12, 31, 23, 59, 59);
        }

        public static bool isDateInRange(string date)
        {
            DateTime value = ConvertToDateTime(date);
            // Unreadable or blank text gives false rather than being treated as an in-range date.
            return value != DateTime.MinValue && isDateInRange(value);
        }

        /// <summary>True when the text is a time of day ("HH:mm", "HH:mm:ss", "hh:mm tt").</summary>
        public static bool ValidateTime(string time)
        {
            DateTime result;
            // "9:05" and "21:30" pass, and "25:00" fails. The 12-hour forms need an AM or PM
            // marker.
            return !isBlank(time) && DateTime.TryParseExact(time.Trim(), new string[] { "H:mm", "HH:mm", "HH:mm:ss", "h:mm tt", "hh:mm tt", "hh:mm:ss tt" },
                CultureInfo.InvariantCulture, DateTimeStyles.None, out result);
        }

        /// <summary>Elapsed milliseconds as hours, minutes and seconds: "hh:mm:ss".</summary>
        public static string ConvertToHours(long milliseconds)
        {
            TimeSpan span = TimeSpan.FromMilliseconds(milliseconds);
            // The hours are total hours, not wrapped at 24, so 90,061,000 ms gives "25:01:01".
            // Minutes and seconds are the remainders.
            return ((int)span.TotalHours).ToString("00") + ":" + span.Minutes.ToString("00") + ":" + span.Seconds.ToString("00");
        }

        public static string ConvertToHours(TimeSpan elapsed)
        {
            // Fractions of a millisecond are dropped before formatting.
            return ConvertToHours((long)elapsed.TotalMilliseconds);
        }

        public static string ConvertToHours(double milliseconds)
        {
            return ConvertToHours((long)milliseconds);
        }

        public static DateTime FirstDayOfMonthFromDateTime(int month, int year)
        {
            // A month outside 1 to 12 makes the DateTime constructor throw
            // ArgumentOutOfRangeException.
            return new DateTime(year, month, 1);
        }

        public static DateTime LastDayOfMonthFromDateTime(int month, int year)
        {
            // DaysInMonth accounts for leap years, so February of a leap year ends on day 29.
            return new DateTime(year, month, DateTime.DaysInMonth(year, month));
        }

        #endregion

        #region Codes

        /// <summary>
        /// Zip or postal code for display: a Canadian code as "A1A 1A1", a US zip of nine digits as
        /// "12345-6789"; anything shorter as it is.
        /// </summary>
        public static string convertZipCode(string zipCode, string jur)
        {
            // Blank input is returned as given: null stays null and whitespace is kept.
            if (zipCode == null || zipCode.Trim().Length == 0)
            {
                return zipCode;
            }
            // All spaces are removed before the code is split again, and letter case is not
            // changed.
            zipCode = zipCode.Replace(" ", "").Trim();
            if (zipCode.Length <= 3)
            {
                return zipCode;
            }
            // This check relies on the Canadian list having been set. With an empty list, every
            // code takes the US branch. Any code over three characters is split after the third,
            // so a four-character code gives three characters, a space and one more.
            if (IsCanadianJur(jur))
            {
                return zipCode.Substring(0, 3) + " " + zipCode.Substring(3);
            }
            if (zipCode.Length < 5)
            {
                return zipCode;
            }
            // Anything after the fifth character goes after a single dash. Leading dashes in that
            // part are trimmed, so both "123456789" and "12345-6789" give "12345-6789".
            return zipCode.Substring(0, 5) + (zipCode.Length > 5 ? "-" + zipCode.Substring(5).TrimStart('-') : "");
        }

        /// <summary>Status of an outside-interface reply: blank and "0" are OK.</summary>
        public static bool isMessageStatusOK(string status)
        {
            // Only the exact text "0" counts besides null or "", so " 0" is not OK.
            return isEmpty(status) || status == "0";
        }

        /// <summary>The PostCodeStatus named by the code; an unknown code gives the default value.</summary>
        public static PostCodeStatus ConvertToPostCodeStatus(string code)
        {
            return toEnum<PostCodeStatus>(code);
        }

        /// <summary>The RegType named by the code; an unknown code gives the default value.</summary>
        public static RegType ConvertToRegType(string code)
        {
            return toEnum<RegType>(code);
        }

        private static T toEnum<T>(string code) where T : struct
        {
            T result;
            // Names match without case. Enum.TryParse also accepts number text, so "5" gives the
            // value 5 even when no member has that value.
            if (!isBlank(code) && Enum.TryParse(code.Trim(), true, out result))
            {
                return result;
            }
            // Blank or unmatched codes give the enum's zero value, which callers cannot tell apart
            // from a real zero member.
            return default(T);
        }

        /// <summary>Name of an enum value (or the text of any value).</summary>
        public static string ToString(object value)
        {
            // null and DBNull.Value both give "". An enum gives its member name.
            return isNull(value) ? string.Empty : value.ToString();
        }

        #endregion

        #region Objects and XML (for logs)

        /// <summary>The object's values as text, for logs.</summary>
        public static string InvokeMethods(object obj)
        {
            try
            {
                return SerializationUtil.InvokeMethods(obj);
            }
            catch (Exception)
            {
                // Any exception from SerializationUtil is caught here, and describe's listing of
                // public properties is returned instead.
                return describe(obj);
            }
        }

        /// <summary>The parameters as text for logs: key-value# for a dictionary, values separated by ',' for a list.</summary>
        public static string GiveStringOfParas(object parameters)
        {
            if (parameters == null)
            {
                return "null";
            }
            // Strings are checked first, because a string is also IEnumerable and would otherwise
            // be listed character by character.
            if (parameters is string)
            {
                return (string)parameters;
            }
            // Dictionaries are checked before the general IEnumerable case, because an IDictionary
            // is also enumerable and would otherwise be listed as bare entries.
            IDictionary dictionary = parameters as IDictionary;
            if (dictionary != null)
            {
                StringBuilder sb = new StringBuilder();
                foreach (DictionaryEntry entry in dictionary)
                {
                    // Each entry is written as key-value followed by '#', so {A:1, B:2} gives
                    // "A-1#B-2#", and a null value gives "A-#".
                    sb.Append(entry.Key);
                    sb.Append("-");
                    sb.Append(entry.Value != null ? describe(entry.Value) : string.Empty);
                    sb.Append("#");
                }
                return sb.ToString();
            }
            IEnumerable list = parameters as IEnumerable;
            if (list != null)
            {
                List<string> items = new List<string>();
                foreach (object item in list)
                {
                    // A null item is written as "null" so that its position in the list stays
                    // visible.
                    items.Add(item == null ? "null" : describe(item));
                }
                return string.Join(",", items);
            }
            return describe(parameters);
        }

        public static string GiveStringOfParas(params object[] parameters)
        {
            // The cast makes this call the object overload, not this method again, and an array
            // then takes the list branch. For example, (1, "a", null) gives "1,a,null".
            return GiveStringOfParas((object)parameters);
        }

        private static string describe(object obj)
        {
            if (obj == null)
            {
                return "null";
            }
            Type type = obj.GetType();
            // Simple values are written with ToString. Any other object is listed by its public
            // readable, non-indexed properties, whose values are appended by their own ToString,
            // not described recursively.
            if (type.IsPrimitive || obj is string || obj is decimal || obj is DateTime || type.IsEnum)
            {
                return obj.ToString();
            }
            StringBuilder sb = new StringBuilder(type.Name + "{");
            foreach (var prop in type.GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                object value;
                try
                {
                    value = prop.GetValue(obj, null);
                }
                catch (Exception)
                {
                    // A property whose getter throws is skipped, so one faulty property does not
                    // stop the rest of the listing.
                    continue;
                }
                sb.Append(prop.Name).Append("=").Append(value).Append(";");
            }
            return sb.Append("}").ToString();
        }

        /// <summary>The value as XML without the XML declaration.</summary>
        public static string getSerializedXml(Type type, object value)
        {
            XmlSerializer serializer = new XmlSerializer(type);
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Registering only the empty prefix leaves out the default xmlns:xsi and xmlns:xsd
            // attributes.
            ns.Add(string.Empty, string.Empty);
            using (StringWriter writer = new StringWriter())
            {
                // The XmlWriter is disposed before the text is read, so all of its output is
                // flushed into the StringWriter.
                using (XmlWriter xmlWriter = XmlWriter.Create(writer, new XmlWriterSettings { OmitXmlDeclaration = true }))
                {
                    serializer.Serialize(xmlWriter, value, ns);
                }
                return writer.ToString();
            }
        }

        /// <summary>Request or response XML on one line, for logs: line breaks and tabs go, runs of blanks between tags go.</summary>
        public static string cleanReqResponse(string xml)
        {
            if (xml == null)
            {
                return null;
            }
            // Line breaks and tabs are removed everywhere, including inside text values, which
            // joins lines of multi-line content.
            string oneLine = xml.Replace("\r", string.Empty).Replace("\n", string.Empty).Replace("\t", string.Empty);
            // Only whitespace between a closing '>' and an opening '<' is removed, so "<a>\n
            // <b>1</b>\n</a>" gives "<a><b>1</b></a>". Spaces inside text values are kept.
            return Regex.Replace(oneLine, @">\s+<", "><").Trim();
        }

        /// <summary>First node with the given name (prefix:name allowed) at or below start, or in the whole document when start is null.</summary>
        public static XmlNode findXmlNode(XmlDocument xmlDocument, string nodeName, XmlNode start)
        {
            // The search is depth-first and returns the first match in document order. Name
            // includes any prefix and is compared with case, so "ns:Item" must be given exactly.
            // When both the document and start are null, the result is null.
            XmlNode root = start ?? (XmlNode)xmlDocument;
            if (root == null)
            {
                return null;
            }
            if (root.Name == nodeName)
            {
                return root;
            }
            foreach (XmlNode child in root.ChildNodes)
            {
                XmlNode found = findXmlNode(xmlDocument, nodeName, child);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        #endregion
    }

    /// <summary>
    /// StringUtil's conversions and tests called on a value: value.ConvertToInt(), text.isNotBlank().
    /// </summary>
    public static partial class StringUtilExtensions
    {
        /// <summary>
        /// Extension methods are static calls, so calling text.isBlank() on a null string returns
        /// true instead of throwing NullReferenceException.
        /// </summary>
        public static bool isBlank(this string str) { return StringUtil.isBlank(str); }
        public static bool isNotBlank(this string str) { return StringUtil.isNotBlank(str); }
        public static bool isEmpty(this string str) { return StringUtil.isEmpty(str); }
        public static bool isNotEmpty(this string str) { return StringUtil.isNotEmpty(str); }
        public static bool isEmptyTrim(this string str) { return StringUtil.isEmptyTrim(str); }
        public static bool equals(this string str1, string str2) { return StringUtil.equals(str1, str2); }
        public static bool equalsIgnoreCase(this string str1, string str2) { return StringUtil.equalsIgnoreCase(str1, str2); }
        public static bool equalsIgnoreCaseOr(this string str, params string[] values) { return StringUtil.equalsIgnoreCaseOr(str, values); }
        public static string trimToEmpty(this string str) { return StringUtil.trimToEmpty(str); }
        public static string join<T>(this IEnumerable<T> values, string separator) { return StringUtil.join(values, separator); }
        /// <summary>
        /// These extend object, so they can be called on boxed values and DBNull.Value as well,
        /// with the same 0 results for unreadable input.
        /// </summary>
        public static int ConvertToInt(this object value) { return StringUtil.ConvertToInt(value); }
        public static short ConvertToShort(this object value) { return StringUtil.ConvertToShort(value); }
        public static long ConvertToLongInt(this object value) { return StringUtil.ConvertToLongInt(value); }
        public static decimal ConvertToDecimal(this object value) { return StringUtil.ConvertToDecimal(value); }
        public static double ConvertToDouble(this object value) { return StringUtil.ConvertToDouble(value); }
        public static bool ConvertToBool(this object value) { return StringUtil.ConvertToBool(value); }
        /// <summary>
        /// DBNull.Value and unreadable text give DateTime.MinValue, which DateToString and
        /// DateTimeToString then write as "".
        /// </summary>
        public static DateTime ConvertToDateTime(this object value) { return StringUtil.ConvertToDateTime(value); }
        public static string DateToString(this DateTime date) { return StringUtil.DateToString(date); }
        public static string DateTimeToString(this DateTime dateTime) { return StringUtil.DateTimeToString(dateTime); }
        public static string amtToString(this decimal amt) { return StringUtil.amtToString(amt); }
        public static string amtToString(this decimal amt, bool withDollarSign) { return StringUtil.amtToString(amt, withDollarSign); }
    }
}
