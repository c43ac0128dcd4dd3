/*
 * String-only temporary cache whose default expiration is exposed read-only.
 */
using System;

namespace Utility.Standard.Interface
{
    public interface ISharedCacheManager
    {
        string GetTempData(string key);

        void SetTempData(string key, string value);

        TimeSpan DefaultExpiration{ get; }
    }
}
