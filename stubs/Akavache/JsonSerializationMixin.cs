// Stand-in for Akavache's object extensions on IBlobCache (the package is not served here):
// objects are stored as JSON under their own key.
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Text;
using Newtonsoft.Json;

namespace Akavache
{
    public static class JsonSerializationMixin
    {
        public static IObservable<Unit> InsertObject<T>(this IBlobCache blobCache, string key, T value, DateTimeOffset? absoluteExpiration = null)
        {
            return blobCache.Insert(key, Serialize(value), absoluteExpiration);
        }

        /// <summary>The entry expires when the given time has passed from now.</summary>
        public static IObservable<Unit> InsertObject<T>(this IBlobCache blobCache, string key, T value, TimeSpan expiration)
        {
            return blobCache.InsertObject(key, value, DateTimeOffset.UtcNow + expiration);
        }

        /// <summary>
        /// The object under the key; a missing or expired key gives KeyNotFoundException through
        /// the observable.
        /// </summary>
        public static IObservable<T> GetObject<T>(this IBlobCache blobCache, string key)
        {
            return blobCache.Get(key).Select(Deserialize<T>);
        }

        public static IObservable<Unit> InvalidateObject<T>(this IBlobCache blobCache, string key)
        {
            return blobCache.Invalidate(key);
        }

        public static IObservable<Unit> Invalidate(this IBlobCache blobCache, IEnumerable<string> keys)
        {
            foreach (var key in keys)
            {
                blobCache.Invalidate(key);
            }

            return Observable.Return(Unit.Default);
        }

        private static byte[] Serialize<T>(T value)
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value, CreateSettings()));
        }

        private static T Deserialize<T>(byte[] data)
        {
            return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(data), CreateSettings());
        }

        private static JsonSerializerSettings CreateSettings()
        {
            return new JsonSerializerSettings
            {
                DateTimeZoneHandling = BlobCache.ForcedDateTimeKind switch
                {
                    DateTimeKind.Utc => DateTimeZoneHandling.Utc,
                    DateTimeKind.Local => DateTimeZoneHandling.Local,
                    DateTimeKind.Unspecified => DateTimeZoneHandling.Unspecified,
                    _ => DateTimeZoneHandling.RoundtripKind
                }
            };
        }
    }
}
