/*
 * Reads and writes string values in Redis with a five-minute lifetime, using the connection string
 * read once from AppSettings:RedisConnectionString at construction. Each get or set parses that
 * string, opens its own connection, runs one command on the default database and disposes the
 * connection before returning.
 */
using System.Linq;
using StackExchange.Redis;
using System;
using System.IO;
using Utility.Standard.Interface;
using Microsoft.Extensions.Configuration;

namespace Utility.Standard.Util
{
    public class SharedCacheManager : ISharedCacheManager
    {
        private readonly string _redisConnectionString;

        public TimeSpan DefaultExpiration
        {
            // Every write uses this five-minute lifetime, after which Redis drops the key.
            get { return new TimeSpan(0, 5, 0); }
        }

        public SharedCacheManager(IConfiguration Configuration)
        {
            _redisConnectionString = Configuration["AppSettings:RedisConnectionString"];
        }

        public string GetTempData(string key)
        {
            var redisConfiguration = ConfigurationOptions.Parse(_redisConnectionString);
            // With this off, Connect returns instead of throwing when the server is unreachable,
            // so the failure surfaces at the command below.
            redisConfiguration.AbortOnConnectFail = false;


            using (var redisConnection = ConnectionMultiplexer.Connect(redisConfiguration, (TextWriter)null))
            {
                var endPoint = redisConnection.GetEndPoints(false).First();
                var redis = redisConnection.GetDatabase(-1);
                // A missing key converts to a null string.
                string value = redis.StringGet(key);
                return value;
            }
            
        }

        public void SetTempData(string key, string value)
        {
            var redisConfiguration = ConfigurationOptions.Parse(_redisConnectionString);
            redisConfiguration.AbortOnConnectFail = false;

            using (var redisConnection = ConnectionMultiplexer.Connect(redisConfiguration, (TextWriter)null))
            {
                var endPoint = redisConnection.GetEndPoints(false).First();
                var redis = redisConnection.GetDatabase(-1);
                redis.StringSet(key, value, DefaultExpiration);
            }
            
        }
    }
}
