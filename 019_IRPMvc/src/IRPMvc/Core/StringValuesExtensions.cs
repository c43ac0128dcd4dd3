using Microsoft.Extensions.Primitives;
using Utility.Standard.Util;

namespace IRPMvc.Core
{
    /// <summary>
    /// Reads a posted form value as trimmed text.
    /// </summary>
    public static class StringValuesExtensions
    {
        /// <summary>
        /// The posted value, trimmed; a missing value gives "".
        /// </summary>
        public static string ConvertToStriNgStrim(this StringValues value)
        {
            return StringUtil.trimToEmpty(value.ToString());
        }
    }
}
