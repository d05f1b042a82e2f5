/*
 * Wraps Akavache's static BlobCache stores behind ICache. Ordinary objects go to the LocalMachine
 * store and secrets to the Secure store, while URL downloads go through LocalMachine with headers
 * from the injected IHeaderInjector. The constructor forces Akavache's DateTimeKind to UTC, which
 * is a process-wide setting. The Try-prefixed reads turn every failure into null, whereas
 * GetStruct lets failures propagate. SaveCustomScreenAnimation keeps a pointer entry,
 * "lottie-animation", that holds the key of the current animation so the previous one can be
 * dropped.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Networking;

namespace Lanmerio.Common.Cache
{
    public class Cache : ICache
    {
        private readonly IHeaderInjector _injector;

        public Cache(IHeaderInjector injector)
        {
            _injector = injector;
            // Static and global, so it affects every BlobCache store in the process, and dates
            // read back from the cache come out as UTC.
            BlobCache.ForcedDateTimeKind = DateTimeKind.Utc;
        }

        // Objects
        public async Task Save<T>(string key, T obj)
        {
            await BlobCache.LocalMachine.InsertObject(key, obj);
        }

        public async Task SaveCustomScreenAnimation<T>(string key, T obj)
        {
            // Reads the key of the previously stored animation; this is null when there is none or
            // the read fails.
            var animation = await TryGet<string>("lottie-animation");

            if (animation != null)
            {
                // Drops the old animation's data before the pointer is overwritten, so earlier
                // animations do not pile up in the cache.
                await BlobCache.LocalMachine.InvalidateObject<byte[]>(animation);
                await BlobCache.LocalMachine.Invalidate(animation);
            }

            await BlobCache.LocalMachine.InsertObject("lottie-animation", key);
            await BlobCache.LocalMachine.InsertObject(key, obj);
        }

        public async Task Save<T>(string key, T obj, TimeSpan lifeTime)
        {
            await BlobCache.LocalMachine.InsertObject(key, obj, lifeTime);
        }

        public async Task<T> TryGet<T>(string key)
            where T : class
        {
            try
            {
                // A missing or expired key makes Akavache throw, and the catch below turns that or
                // any other error into null.
                return await BlobCache.LocalMachine.GetObject<T>(key);
            }
            catch
            {
                return default;
            }
        }

        public async Task<T?> TryGetStruct<T>(string key)
            where T : struct
        {
            try
            {
                // Returning Nullable lets callers tell a missing key apart from a stored default
                // such as 0.
                return await BlobCache.LocalMachine.GetObject<T>(key);
            }
            catch
            {
                return null;
            }
        }

        public async Task<T?> GetStruct<T>(string key)
            where T : struct
        {
            // There is no catch here, so a missing key surfaces as an exception despite the
            // nullable return type.
            return await BlobCache.LocalMachine.GetObject<T>(key);
        }

        public async Task SaveSecure<T>(string key, T obj)
        {
            await BlobCache.Secure.InsertObject(key, obj);
        }

        public async Task SaveSecure<T>(string key, T obj, TimeSpan lifeTime)
        {
            await BlobCache.Secure.InsertObject(key, obj, lifeTime);
        }

        public async Task<T> TryGetSecure<T>(string key)
            where T : class
        {
            try
            {
                return await BlobCache.Secure.GetObject<T>(key);
            }
            catch (Exception)
            {
                return default;
            }
        }

        public async Task DeleteSecure(string key)
        {
            await BlobCache.Secure.Invalidate(key);
        }

        public async Task<DateTimeOffset?> GetCreatedAt(string key)
        {
            return await BlobCache.LocalMachine.GetCreatedAt(key);
        }

        public async Task<IEnumerable<string>> GetAllKeys()
        {
            return await BlobCache.LocalMachine.GetAllKeys();
        }

        /// <summary>
        /// Only touches LocalMachine; entries saved with SaveSecure need DeleteSecure.
        /// </summary>
        public async Task Remove(string key)
        {
            await BlobCache.LocalMachine.Invalidate(key);
        }
    
        public async Task Remove(params string[] keys)
        {
            await BlobCache.LocalMachine.Invalidate(keys);
        }

        public async Task RemoveAll()
        {
            await BlobCache.LocalMachine.InvalidateAll();
        }

        public async Task RemoveExpired()
        {
            try
            {
                // Vacuum purges expired entries; any failure is ignored so that cleanup never
                // breaks callers.
                await BlobCache.LocalMachine.Vacuum();
            }
            catch
            {
               //ignored
            }
        }
    
        public async Task<Result<byte[], Exception>> DownloadFrom(
            string url, 
            bool fetchAlways = false,
            DateTimeOffset? expiration = null)
        {
            try
            {
                // When Inject returns false, the request goes out with no extra headers.
                if (_injector.Inject(url, out var headers))
                    return await BlobCache.LocalMachine.DownloadUrl(url, headers, fetchAlways, expiration);
                
                return await BlobCache.LocalMachine.DownloadUrl(url, null, fetchAlways, expiration);
            }
            catch (Exception e)
            {
                // Network or cache errors become a failed Result instead of propagating to the
                // caller.
                return Result.Failure<byte[], Exception>(e);
            }
        }
    }
}
