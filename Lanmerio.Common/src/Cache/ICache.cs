/*
 * Async key-value cache: class values come back through TryGet, value types through GetStruct as
 * nullable, and downloads return the bytes or the exception as a Result.
 */
using System;
using System.Threading.Tasks;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Cache
{
    public interface ICache
    {
        Task Save<T>(string key, T obj);

        Task Save<T>(string key, T obj, TimeSpan lifeTime);

        Task SaveCustomScreenAnimation<T>(string key, T obj);

        Task<T> TryGet<T>(string key)
            where T : class;

        Task<T?> GetStruct<T>(string key)
            where T : struct;

        Task Remove(string key);

        Task Remove(params string[] keys);

        Task RemoveAll();

        Task<Result<byte[], Exception>> DownloadFrom(string url, bool fetchAlways = false, DateTimeOffset? expiration = null);
    }
}
