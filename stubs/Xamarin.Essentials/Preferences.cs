// Stand-in for Xamarin.Essentials.Preferences (the served package only throws off a device): the
// values are kept in memory for the life of the process, one store per shared name.
using System;
using System.Collections.Generic;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        private static readonly object Gate = new object();
        private static readonly Dictionary<string, Dictionary<string, object>> Stores =
            new Dictionary<string, Dictionary<string, object>>();

        /// <summary>
        /// Only string, bool, int and DateTime overloads exist here; Xamarin.Essentials also has
        /// long, double and float ones, plus ContainsKey and a parameterless Clear.
        /// </summary>
        public static string Get(string key, string defaultValue) => Get(key, defaultValue, null);

        public static bool Get(string key, bool defaultValue) => Get(key, defaultValue, null);

        public static int Get(string key, int defaultValue) => Get(key, defaultValue, null);

        public static DateTime Get(string key, DateTime defaultValue) => Get(key, defaultValue, null);

        public static string Get(string key, string defaultValue, string sharedName) => GetValue(key, defaultValue, sharedName);

        public static bool Get(string key, bool defaultValue, string sharedName) => GetValue(key, defaultValue, sharedName);

        public static int Get(string key, int defaultValue, string sharedName) => GetValue(key, defaultValue, sharedName);

        public static DateTime Get(string key, DateTime defaultValue, string sharedName) => GetValue(key, defaultValue, sharedName);

        public static void Set(string key, string value) => Set(key, value, null);

        public static void Set(string key, bool value) => Set(key, value, null);

        public static void Set(string key, int value) => Set(key, value, null);

        public static void Set(string key, DateTime value) => Set(key, value, null);

        /// <summary>Setting null removes the key.</summary>
        public static void Set(string key, string value, string sharedName)
        {
            if (value == null)
            {
                Remove(key, sharedName);
                return;
            }

            SetValue(key, value, sharedName);
        }

        public static void Set(string key, bool value, string sharedName) => SetValue(key, value, sharedName);

        public static void Set(string key, int value, string sharedName) => SetValue(key, value, sharedName);

        public static void Set(string key, DateTime value, string sharedName) => SetValue(key, value, sharedName);

        public static void Remove(string key) => Remove(key, null);

        public static void Remove(string key, string sharedName)
        {
            lock (Gate)
            {
                GetStore(sharedName).Remove(key);
            }
        }

        /// <summary>Removes every key of the shared name's store.</summary>
        public static void Clear(string sharedName)
        {
            lock (Gate)
            {
                GetStore(sharedName).Clear();
            }
        }

        /// <summary>The stored value, or the default when the key is missing or holds another type.</summary>
        private static T GetValue<T>(string key, T defaultValue, string sharedName)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));

            lock (Gate)
            {
                return GetStore(sharedName).TryGetValue(key, out var value) && value is T typed ? typed : defaultValue;
            }
        }

        private static void SetValue<T>(string key, T value, string sharedName)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));

            lock (Gate)
            {
                GetStore(sharedName)[key] = value;
            }
        }

        /// <summary>A null shared name is the app's default store. Call with the lock held.</summary>
        private static Dictionary<string, object> GetStore(string sharedName)
        {
            sharedName ??= string.Empty;
            if (!Stores.TryGetValue(sharedName, out var store))
            {
                store = new Dictionary<string, object>();
                Stores[sharedName] = store;
            }

            return store;
        }
    }
}
