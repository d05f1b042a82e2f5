/*
 * Stores and reads objects by string key in Akavache's per-user blob cache, wrapping its
 * observable calls as awaitable tasks. The read methods turn any failure, such as a missing key,
 * into null rather than an exception. The remove methods invalidate single keys, several keys, or
 * the whole cache.
 */
using Akavache;
using System.Threading.Tasks;
using Splat;
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Common.Cache
{
    public class Persistence : IPersistence
    {
        /// <summary>
        /// BlobCache.UserAccount is a static Akavache store, so every Persistence instance reads
        /// and writes the same data.
        /// </summary>
        private readonly IBlobCache _cache = BlobCache.UserAccount;
        
        public async Task Save<T>(string key, T obj)
        {
            await _cache.InsertObject(key, obj);
        }

        /// <summary>
        /// The lifetime becomes an expiration time relative to now; after it passes, reads fail and
        /// TryGet returns null.
        /// </summary>
        public async Task Save<T>(string key, T obj, TimeSpan lifeTime)
        {
            await _cache.InsertObject(key, obj, lifeTime);
        }

        /// <summary>
        /// The catch takes every exception, so a missing key, an expired entry and a
        /// deserialization error all end the same way, as null.
        /// </summary>
        public async Task<T> TryGet<T>(string key) where T : class
        {
            try
            {
                return await _cache.GetObject<T>(key);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Same as TryGet, but for value types: the nullable result lets null stand for a failed
        /// read.
        /// </summary>
        public async Task<T?> TryGetStruct<T>(string key) where T : struct
        {
            try
            {
                return await _cache.GetObject<T>(key);
            }
            catch
            {
                return null;
            }
        }

        public async Task Remove(string key)
        {
            await _cache.Invalidate(key);
        }
        
        public async Task Remove(params string[] keys)
        {
            await _cache.Invalidate(keys);
        }

        /// <summary>
        /// Clears every entry in the shared user-account cache, including entries written by other
        /// code.
        /// </summary>
        public async Task RemoveAll()
        {
            await _cache.InvalidateAll();
        }
    }
}
