/*
 * Async key-value store offering only ICache's save, read and remove members.
 */
using System.Threading.Tasks;

namespace Lanmerio.Common.Cache
{
    public interface IPersistence
    {
        Task Save<T>(string key, T obj);

        Task<T> TryGet<T>(string key)
            where T : class;

        Task Remove(string key);

        Task Remove(params string[] keys);
    }
}
