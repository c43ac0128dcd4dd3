/*
 * Null-safe emptiness tests, ordinal comparisons, joins and lenient number parsing for the fee
 * calculators. Every method is static, keeps no state and can be called in any order. The
 * comparisons count two nulls as equal and a null against a non-null as unequal, and the numeric
 * conversions fall back to 0 instead of throwing.
 */
using System;
using System.Globalization;

namespace com.welvidex.feecalc.util
{
    /// <summary>
    /// String checks and conversions used by the fee calculators. Every check is null-safe.
    /// </summary>
    public static class StringUtils
    {
        public const string YES = "Y";
        public const string NO = "N";
        public const string APPLIED = "A";
        /// <summary>
        /// Text of a true flag as it appears in a staggered-fee key (bool.ToString()).
        /// </summary>
        public const string TRUE = "True";
        public const int ZERO = 0;
        public const int THREE = 3;
        public const int ONE_HUNDRED = 100;
        public const int TWELVE_THOUSAND = 12000;

        public static bool isEmpty(string str)
        {
            return str == null || str.Length == 0;
        }

        public static bool isNotEmpty(string str)
        {
            return !isEmpty(str);
        }

        public static bool isBlank(string str)
        {
            // Whitespace-only text counts as blank, so "  " gives true here while isEmpty gives
            // false.
            return str == null || str.Trim().Length == 0;
        }

        public static bool isNotBlank(string str)
        {
            return !isBlank(str);
        }

        public static bool equals(string str1, string str2)
        {
            // string.Equals compares ordinally and case-sensitively, so "y" does not equal YES
            // here; use equalsIgnoreCase for that.
            return str1 == null ? str2 == null : str1.Equals(str2);
        }

        public static bool equalsIgnoreCase(string str1, string str2)
        {
            // OrdinalIgnoreCase folds case without regard to the current culture, so "a" matches
            // APPLIED on every machine.
            return str1 == null ? str2 == null : string.Equals(str1, str2, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True when the value equals, ignoring case, any one of the given values.
        /// </summary>
        public static bool equalsIgnoreCaseOr(string str, params string[] values)
        {
            // A null array gives false even for a null str, and an empty array gives false because
            // the loop never runs; a null element in the array matches a null str.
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

        public static string join(string[] values, string separator)
        {
            return values == null ? null : string.Join(separator, values);
        }

        public static string join(object[] values, string separator)
        {
            return values == null ? null : string.Join(separator, values);
        }

        public static string removeSpaces(string str)
        {
            return str == null ? null : str.Replace(" ", string.Empty);
        }

        /// <summary>
        /// A blank or unreadable value gives 0.
        /// </summary>
        public static double ConvertToDouble(string str)
        {
            double value;
            // NumberStyles.Any with the invariant culture accepts thousands separators, exponents
            // and a parenthesised negative, so " 1,234.5 " gives 1234.5 and "(12)" gives -12.
            return isNotBlank(str) && double.TryParse(str.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        public static int ConvertToInt(string str)
        {
            int value;
            // An out-of-range value such as "3000000000" or a non-zero fraction such as "12.5"
            // fails TryParse and gives 0, while "1,200" gives 1200.
            return isNotBlank(str) && int.TryParse(str.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }
}
