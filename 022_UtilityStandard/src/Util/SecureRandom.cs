using System.Security.Cryptography;

namespace Utility.Standard.Util
{
    public class SecureRandom
    {
        /// <summary>
        /// The upper bound is exclusive, as System.Random's: Next(1, 6) returns 1 to 5 (the random audit
        /// samples draw positions with Next(1, count + 1)).
        /// </summary>
        public int Next(int minValue, int maxValue)
            => RandomNumberGenerator.GetInt32(minValue, maxValue);
        public int Next()
            => RandomNumberGenerator.GetInt32(0, int.MaxValue);
    }
}
