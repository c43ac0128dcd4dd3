namespace com.welvidex.feecalc.util
{
    /// <summary>
    /// The StringUtils comparisons in extension form, for calculators that call them on the
    /// string itself. (A using static of StringUtils does not bring extension methods in as plain
    /// calls, so these live in their own class.)
    /// </summary>
    public static class StringExtensions
    {
        public static bool equalsIgnoreCase(this string str1, string str2)
        {
            return StringUtils.equalsIgnoreCase(str1, str2);
        }

        public static bool equalsIgnoreCaseOr(this string str, params string[] values)
        {
            return StringUtils.equalsIgnoreCaseOr(str, values);
        }
    }
}
