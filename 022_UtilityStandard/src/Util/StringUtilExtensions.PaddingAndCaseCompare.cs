namespace Utility.Standard.Util
{
    /// <summary>
    /// Extension forms of StringUtil members that 016 (IRP service layer) calls on strings and
    /// that StringUtilExtensions lacked; each forwards to StringUtil.
    /// </summary>
    public static partial class StringUtilExtensions
    {
        public static string leftPad(this string str, int size) { return StringUtil.leftPad(str, size); }
        public static string leftPad(this string str, int size, char padChar) { return StringUtil.leftPad(str, size, padChar); }
        public static string rightPad(this string str, int size) { return StringUtil.rightPad(str, size); }
        public static string center(this string str, int size) { return StringUtil.center(str, size); }
        public static string lowerCase(this string str) { return StringUtil.lowerCase(str); }
        public static bool EqualsIgnoreCase(this string str1, string str2) { return StringUtil.equalsIgnoreCase(str1, str2); }
        public static bool EqualsIgnoreCaseOr(this string str, params string[] values) { return StringUtil.equalsIgnoreCaseOr(str, values); }
    }
}
