namespace GenUtil.Util
{
    /// <summary>
    /// Extension forms of StringUtil methods that the permit screens call on strings
    /// (txt.Text.Trim().ConvertToDateTime(), s.upperCase(), s.IsNumber()) and that
    /// StringUtilExtensions does not offer.
    /// </summary>
    internal static class StringUtilWebExtensions
    {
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
