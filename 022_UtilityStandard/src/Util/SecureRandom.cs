using System.Security.Cryptography;

namespace Utility.Standard.Util
{
    public class SecureRandom
    {
        /// <summary>
        /// The upper bound is inclusive here. For example, Next(1, 6) can return 6, because
        /// GetInt32 excludes its upper bound and maxValue + 1 is passed. When maxValue is
        /// int.MaxValue, that + 1 overflows.
        /// </summary>
        public int Next(int minValue, int maxValue)
            => RandomNumberGenerator.GetInt32(minValue, maxValue + 1);
        public int Next()
            => RandomNumberGenerator.GetInt32(0, int.MaxValue);
    }
}
