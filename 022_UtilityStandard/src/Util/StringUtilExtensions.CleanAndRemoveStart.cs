namespace Utility.Standard.Util
{
    /// <summary>Extension forms of StringUtil members that 019's web submission pages call.</summary>
    public static partial class StringUtilExtensions
    {
        public static string clean(this string str) { return StringUtil.clean(str); }
        public static string removeStart(this string str, string remove) { return StringUtil.removeStart(str, remove); }
    }
}
