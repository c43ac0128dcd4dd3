namespace Utility.Standard.Util
{
    /// <summary>
    /// Extension forms of StringUtil members that 005 (Enterprise service layer) calls on strings and
    /// that StringUtilExtensions lacked; each forwards to StringUtil.
    /// </summary>
    public static partial class StringUtilExtensions
    {
        public static string upperCase(this string str) { return StringUtil.upperCase(str); }
        public static bool containsIgnoreCase(this string str, string searchStr) { return StringUtil.containsIgnoreCase(str, searchStr); }
        public static string getCommaSeparatedStringFromArray<T>(this T[] values) { return StringUtil.getCommaSeparatedStringFromArray(values); }
    }
}
