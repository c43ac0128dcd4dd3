using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Extensions.Caching.Memory;
using Utility.Standard.Interface;
using Newtonsoft.Json;
using Microsoft.Extensions.Caching.Distributed;

namespace Utility.Standard.Util
{
    #region CacheManager
    /// <summary>
    /// Wraps IMemoryCache and records every key it sets in a list stored in the same cache, so
    /// ClearCache can remove only its own entries.
    /// </summary>
    public class CacheManager : ICacheManager
    {
        private readonly IMemoryCache _Cache;
        private readonly String CachedKeyCollection = "CachedKeyCollection";
        private readonly object _KeyListLock = new object();
        #region constructor
        public CacheManager(IMemoryCache distributedCache)
        {
            SecureRandom random = new SecureRandom();
            _Cache = distributedCache;
            // A random suffix gives each instance its own key-list entry, so instances that share
            // one IMemoryCache do not clear each other's keys.
            CachedKeyCollection = CachedKeyCollection + random.Next().ToString();
        }
        #endregion constructor
        #region enum
        public enum CacheKey
        {
            Message_en,
            Message_fr,
            ENTMenu,
            IRPMenu,
            Config
        }
        #endregion enum

        public T GetData<T>(string key)
        {
            var item = _Cache.Get(key);
            // A missing key gives default(T), and a stored value of
            // a different type throws InvalidCastException.
            if (item == null)
                return default(T);
            return (T)item;
        }

        public void SetData<T>(string key, T value)
        {
            _Cache.Set(key, value);
            // The tracked list is changed in place while it is still cached, so every access to it
            // is made under the instance lock.
            lock (_KeyListLock)
            {
                List<String> cachedKeys = new List<String>();
                if (GetData<List<String>>(CachedKeyCollection) != null)
                {
                    cachedKeys = GetData<List<String>>(CachedKeyCollection);
                }
                if (!cachedKeys.Contains(key))
                {
                    cachedKeys.Add(key);
                }
                _Cache.Set(CachedKeyCollection, cachedKeys);
            }
        }

        /// <summary>
        /// Defines the time to store the specified key
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="expiresIn"></param>
        public void SetData<T>(string key, T value, TimeSpan expiresIn)
        {
            // The expiry is relative to now. After an entry expires, its key stays in the tracked
            // list until ClearCache runs.
            _Cache.Set(key, value, expiresIn);
            lock (_KeyListLock)
            {
                List<String> cachedKeys = new List<String>();
                if (GetData<List<String>>(CachedKeyCollection) != null)
                {
                    cachedKeys = GetData<List<String>>(CachedKeyCollection);
                }
                if (!cachedKeys.Contains(key))
                {
                    cachedKeys.Add(key);
                }
                _Cache.Set(CachedKeyCollection, cachedKeys);
            }
        }

        /// <summary>
        /// Converts object to byte array
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        private byte[] ToByteArray<T>(T obj)
        {
            return UTF8Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj));
        }

        private T FromByteArray<T>(byte[] data)
        {
            if (data == null)
                return default(T);
            return JsonConvert.DeserializeObject<T>(UTF8Encoding.UTF8.GetString(data));
        }

        /// <summary>
        /// Removes all key
        /// </summary>
        public void ClearCache()
        {
            lock (_KeyListLock)
            {
                List<String> cachedKeys = new List<String>();
                if (GetData<List<String>>(CachedKeyCollection) != null)
                {
                    cachedKeys = GetData<List<String>>(CachedKeyCollection);
                }
                foreach (String key in cachedKeys)
                {
                    _Cache.Remove(key);
                }
                // Removes the list itself last, so tracking starts empty again.
                _Cache.Remove(CachedKeyCollection);
            }
        }

        /// <summary>
        /// Removes specified key
        /// </summary>
        /// <param name="cachedKey"></param>
        public void RemoveCache(string cachedKey)
        {
            _Cache.Remove(cachedKey);
        }
    }
    #endregion
}
