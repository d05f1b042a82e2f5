using System;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace Lanmerio.Common.Extensions
{
    /// <summary>
    /// Preferences holding any value as JSON.
    /// </summary>
    public static class PreferencesEx
    {
        private const string ExpiresSuffix = "__expires";

        /// <summary>
        /// Default of T when the key is missing or its value is not JSON of T.
        /// </summary>
        public static T Get<T>(string key, string sharedName = null)
        {
            var expires = Preferences.Get(key + ExpiresSuffix, DateTime.MinValue, sharedName);
            if (expires != DateTime.MinValue && DateTime.UtcNow > expires)
            {
                Preferences.Remove(key, sharedName);
                Preferences.Remove(key + ExpiresSuffix, sharedName);
                return default;
            }

            var json = Preferences.Get(key, (string)null, sharedName);
            if (json == null)
            {
                return default;
            }

            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (JsonException)
            {
                return default;
            }
        }

        /// <summary>
        /// A null value removes the key. Returns the value, so a setter can store and keep it in
        /// one line.
        /// </summary>
        public static T Set<T>(string key, T value, string sharedName = null)
        {
            if (value == null)
            {
                Preferences.Remove(key, sharedName);
            }
            else
            {
                Preferences.Set(key, JsonConvert.SerializeObject(value), sharedName);
            }

            Preferences.Remove(key + ExpiresSuffix, sharedName);
            return value;
        }

        /// <summary>
        /// Like Set, but Get gives the default of T once the lifetime has passed.
        /// </summary>
        public static T Set<T>(string key, T value, TimeSpan lifetime, string sharedName = null)
        {
            Set(key, value, sharedName);
            if (value != null)
            {
                Preferences.Set(key + ExpiresSuffix, DateTime.UtcNow + lifetime, sharedName);
            }

            return value;
        }
    }
}
