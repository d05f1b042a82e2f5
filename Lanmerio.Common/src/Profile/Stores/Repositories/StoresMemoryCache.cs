using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace Lanmerio.Common.Profile.Stores.Repositories
{
    /// <summary>
    /// The store repositories' in-memory copies of what they loaded, by key.
    /// </summary>
    public class StoresMemoryCache : IMemoryCache
    {
        private readonly ConcurrentDictionary<string, object> _items = new ConcurrentDictionary<string, object>();

        public bool TryGet<T>(string key, out T value)
        {
            var found = _items.TryGetValue(key, out var item) && item is T;
            value = found ? (T)item : default;
            return found;
        }

        public void Set(string key, object value) => _items[key] = value;

        /// <summary>
        /// Drops the entries whose key starts with the prefix.
        /// </summary>
        public Task Remove(string prefix)
        {
            foreach (var key in _items.Keys)
            {
                if (key.StartsWith(prefix, StringComparison.Ordinal))
                {
                    _items.TryRemove(key, out _);
                }
            }
            return Task.CompletedTask;
        }

        public Task RemoveAll()
        {
            _items.Clear();
            return Task.CompletedTask;
        }
    }
}
