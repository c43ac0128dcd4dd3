using System;
using System.Globalization;

namespace Utility.Standard.Util
{
    /// <summary>
    /// String extension forms the Enterprise web app (004) calls that StringUtil lacks.
    /// </summary>
    public static class StringUtilExtensionsFor004b
    {
        /// <summary>The DMS links carry their times as ddMMyyyyHHmmss; blank gives DateTime.MinValue.</summary>
        public static DateTime ConvertToDateTimeForDMSUrl(this string value)
        {
            if (StringUtil.isBlank(value))
                return DateTime.MinValue;
            return DateTime.ParseExact(value.Trim(), "ddMMyyyyHHmmss", CultureInfo.InvariantCulture);
        }
    }
}
