namespace Utility.Standard.Util
{
    /// <summary>
    /// Null checks on values that services hand back.
    /// </summary>
    public static class ValidationUtil
    {
        /// <summary>True when nothing came back.</summary>
        public static bool isNull(object value)
        {
            return value == null;
        }
    }
}
