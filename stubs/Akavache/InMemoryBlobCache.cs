// Stand-in for Akavache's InMemoryBlobCache (the package is not served here): the entries live
// in this instance's memory for the life of the process.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;

namespace Akavache
{
    internal sealed class InMemoryBlobCache : IBlobCache
    {
        private readonly object _gate = new object();
        private readonly Dictionary<string, Entry> _entries = new Dictionary<string, Entry>();

        public IObservable<Unit> Insert(string key, byte[] data, DateTimeOffset? absoluteExpiration = null)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));
            if (data == null)
                throw new ArgumentNullException(nameof(data));

            lock (_gate)
            {
                // Creation and expiry times use the system clock here. Akavache's
                // InMemoryBlobCache takes them from its scheduler, so a test scheduler cannot move
                // time in this stub.
                _entries[key] = new Entry(data, DateTimeOffset.UtcNow, absoluteExpiration);
            }

            return Observable.Return(Unit.Default);
        }

        public IObservable<byte[]> Get(string key)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));

            lock (_gate)
            {
                if (!TryGetLive(key, out var entry))
                    return Observable.Throw<byte[]>(new KeyNotFoundException($"The given key '{key}' was not present in the cache."));

                return Observable.Return(entry.Data);
            }
        }

        public IObservable<IEnumerable<string>> GetAllKeys()
        {
            lock (_gate)
            {
                var now = DateTimeOffset.UtcNow;
                var keys = _entries.Where(x => !x.Value.IsExpired(now)).Select(x => x.Key).ToList();
                return Observable.Return<IEnumerable<string>>(keys);
            }
        }

        public IObservable<DateTimeOffset?> GetCreatedAt(string key)
        {
            lock (_gate)
            {
                return Observable.Return(TryGetLive(key, out var entry) ? entry.CreatedAt : (DateTimeOffset?)null);
            }
        }

        public IObservable<Unit> Invalidate(string key)
        {
            lock (_gate)
            {
                _entries.Remove(key);
            }

            return Observable.Return(Unit.Default);
        }

        public IObservable<Unit> InvalidateAll()
        {
            lock (_gate)
            {
                _entries.Clear();
            }

            return Observable.Return(Unit.Default);
        }

        public IObservable<Unit> Vacuum()
        {
            lock (_gate)
            {
                var now = DateTimeOffset.UtcNow;
                foreach (var key in _entries.Where(x => x.Value.IsExpired(now)).Select(x => x.Key).ToList())
                {
                    _entries.Remove(key);
                }
            }

            return Observable.Return(Unit.Default);
        }

        /// <summary>
        /// Finds an entry that has not expired; an expired one is dropped on the way. Call with
        /// the lock held.
        /// </summary>
        private bool TryGetLive(string key, out Entry entry)
        {
            if (!_entries.TryGetValue(key, out entry))
                return false;

            if (!entry.IsExpired(DateTimeOffset.UtcNow))
                return true;

            _entries.Remove(key);
            entry = null;
            return false;
        }

        private sealed class Entry
        {
            public Entry(byte[] data, DateTimeOffset createdAt, DateTimeOffset? expiresAt)
            {
                Data = data;
                CreatedAt = createdAt;
                ExpiresAt = expiresAt;
            }

            public byte[] Data { get; }

            public DateTimeOffset CreatedAt { get; }

            public DateTimeOffset? ExpiresAt { get; }

            public bool IsExpired(DateTimeOffset now) => ExpiresAt.HasValue && ExpiresAt.Value <= now;
        }
    }
}
