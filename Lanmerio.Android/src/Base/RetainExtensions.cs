using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Runtime.CompilerServices;
using AndroidX.Fragment.App;

namespace Lanmerio.Android.Base
{
    public static class RetainExtensions
    {
        private static readonly ConditionalWeakTable<Fragment, Dictionary<string, object>> Retained =
            new ConditionalWeakTable<Fragment, Dictionary<string, object>>();

        /// <summary>
        /// Gives the value kept for this fragment under the key, creating it on first use; the
        /// cleanup runs when the fragment is destroyed.
        /// </summary>
        public static T Retain<T>(this Fragment fragment, string key, Func<T> create, Action<T> cleanup) where T : class
        {
            var values = Retained.GetOrCreateValue(fragment);
            if (values.TryGetValue(key, out var existing))
            {
                return (T)existing;
            }

            var value = create();
            values[key] = value;
            Disposable.Create(() =>
            {
                values.Remove(key);
                cleanup(value);
            }).AutoDisposeOnDestroy(fragment);
            return value;
        }
    }
}
