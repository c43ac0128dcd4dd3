/*
 * Typed key-value cache contract with optional expiry per entry, single-key removal and a full
 * clear.
 */
using System;

namespace Utility.Standard.Interface
{
    public interface ICacheManager
    {       
        T GetData<T>(string key);       
        void SetData<T>(string key, T value);       
        void SetData<T>(string key, T value, TimeSpan expiresIn);
        void ClearCache();
        void RemoveCache(string cachedKey);
    }
}
