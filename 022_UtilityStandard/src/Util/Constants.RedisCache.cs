namespace Utility.Standard.Util
{
    /// <summary>
    /// Members the Enterprise web app (004) reads from Constants.
    /// </summary>
    public partial class Constants
    {
        /// <summary>
        /// True when the host is configured with a Redis server (AppSettings:RedisConnectionString),
        /// so shared configuration and session data live in the Redis cache. The host sets it at start.
        /// </summary>
        public static bool IsRedisCacheAvailable { get; set; }
    }
}
