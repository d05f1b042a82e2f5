// Stand-in for Akavache's IBlobCache (the package is not served here): a key-value store of byte
// arrays with creation times and optional expirations. Each call does its work when made and
// gives an observable of the outcome.
using System;
using System.Collections.Generic;
using System.Reactive;

namespace Akavache
{
    public interface IBlobCache
    {
        /// <summary>Stores the data under the key, replacing any entry there.</summary>
        IObservable<Unit> Insert(string key, byte[] data, DateTimeOffset? absoluteExpiration = null);

        /// <summary>The data under the key; KeyNotFoundException if it is missing or expired.</summary>
        IObservable<byte[]> Get(string key);

        /// <summary>The keys of the entries that have not expired.</summary>
        IObservable<IEnumerable<string>> GetAllKeys();

        /// <summary>When the entry was stored; null if it is missing or expired.</summary>
        IObservable<DateTimeOffset?> GetCreatedAt(string key);

        IObservable<Unit> Invalidate(string key);

        IObservable<Unit> InvalidateAll();

        /// <summary>Drops the expired entries.</summary>
        IObservable<Unit> Vacuum();
    }
}
