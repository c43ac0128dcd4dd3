using System;

namespace Utility.Standard.Util
{
    /// <summary>
    /// Checks on arrays that services hand back (null when nothing was found).
    /// </summary>
    public static class ArrayUtil
    {
        /// <summary>True when the array is there and holds at least one element.</summary>
        public static bool isNotEmpty(Array array)
        {
            return array != null && array.Length > 0;
        }

        /// <summary>True when the array is missing or has no elements.</summary>
        public static bool isEmpty(Array array)
        {
            return !isNotEmpty(array);
        }
    }
}
