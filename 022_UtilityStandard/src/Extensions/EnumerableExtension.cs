/*
 * Two complementary null-or-empty tests for any sequence; for the same input, each returns the
 * negation of the other.
 */
using System.Collections.Generic;
using System.Linq;

namespace Utility.Standard.Extensions
{
    public static class EnumerableExtension
    {
        /// <summary>
        /// Count() walks a lazy sequence all the way through.
        /// </summary>
        public static bool IsNullOrEmpty<TSource>(this IEnumerable<TSource> source)
        {
            return source == null || source.Count() == 0;
        }
        public static bool IsNotNullOrEmpty<TSource>(this IEnumerable<TSource> source)
        {
            return source != null && source.Count() > 0;
        }
    }
}
