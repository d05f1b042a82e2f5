/*
 * Merges one dictionary into another in place. Keys from the second overwrite equal keys in the
 * first, new keys are added, and the same mutated first dictionary is returned so calls can chain.
 * The two overloads differ only in whether the source is read-only or mutable.
 */
using System.Collections.Generic;

namespace Lanmerio.Common.Extensions
{
    public static class DictionaryExtensions
    {
        public static IDictionary<TKey, TValue> AddOrReplace<TKey, TValue>(this IDictionary<TKey, TValue> a,
            IReadOnlyDictionary<TKey, TValue> b)
        {
            foreach (var pair in b)
            {
                // Key equality follows the target dictionary's comparer, since ContainsKey and the
                // indexer are called on a.
                if (a.ContainsKey(pair.Key))
                {
                    a[pair.Key] = pair.Value;
                }
                else
                {
                    a.Add(pair.Key, pair.Value);
                }
            }

            return a;
        }

        public static IDictionary<TKey, TValue> AddOrReplace<TKey, TValue>(this IDictionary<TKey, TValue> a,
            IDictionary<TKey, TValue> b)
        {
            foreach (var pair in b)
            {
                if (a.ContainsKey(pair.Key))
                {
                    a[pair.Key] = pair.Value;
                }
                else
                {
                    a.Add(pair.Key, pair.Value);
                }
            }

            return a;
        }
    }
}
