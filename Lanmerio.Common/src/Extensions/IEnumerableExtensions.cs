using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Lanmerio.Common.Extensions
{
    /// <summary>
    /// Small sequence helpers: wrapping one item as a sequence, searching, counting and indexing
    /// non-generic enumerables, null filtering, a depth-limited search of nested children, and
    /// taking items from the end. Several helpers enumerate the source more than once, so lazy or
    /// one-shot sequences may run their producing code again.
    /// </summary>
    public static class IEnumerableExtensions
    {
        public static IEnumerable<T> Yield<T>(this T item)
        {
            yield return item;
        }

        public static int IndexOf<T>(this IEnumerable<T> source, T item)
        {
            var i = 0;

            foreach (var n in source)
            {
                // Uses the default equality comparer and returns the first matching position, or
                // -1 when nothing matches.
                if (EqualityComparer<T>.Default.Equals(item, n))
                {
                    return i;
                }

                i++;
            }

            return -1;
        }

        public static int Count(this IEnumerable enumerable)
        {
            if (enumerable == null)
            {
                return 0;
            }

            // Any ICollection reports its count directly; other sequences are walked to the end.
            if (enumerable is ICollection collection)
            {
                return collection.Count;
            }

            IEnumerator enumerator = enumerable.GetEnumerator();
            var count = 0;
            while (enumerator.MoveNext())
            {
                count++;
            }

            return count;
        }

        public static object ElementAt(this IEnumerable items, int position)
        {
            if (items == null)
            {
                return null;
            }

            if (items is IList list)
            {
                return list[position];
            }

            IEnumerator enumerator = items.GetEnumerator();
            // The loop runs position + 1 times, so position 2 calls MoveNext three times and stops
            // on the third element.
            for (var i = 0; i <= position; i++)
            {
                enumerator.MoveNext();
            }

            return enumerator.Current;
        }

        public static IEnumerable<T> WhereNotNull<T>(this IEnumerable<T> enumerable) where T : class
        {
            return enumerable.Where(e => e != null).Select(e => e);
        }

        public static IEnumerable<TResult> SelectNotNull<TSource, TResult>(
            this IEnumerable<TSource> enumerable,
            Func<TSource, TResult> selector)
            where TResult : class
        {
            // The Cast only changes the static type after nulls are dropped.
            return enumerable.Select(selector).Where(x => x != null).Cast<TResult>();
        }

        public static TSource FirstOrDefaultRecursive<TSource>(
            this IEnumerable<TSource> self,
            Func<TSource, bool> predicate,
            Func<TSource, IEnumerable<TSource>> childEnumerableSelector,
            int maxDepth = 10)
            where TSource : class
        {
            return FirstOrDefaultRecursive(self, predicate, childEnumerableSelector, 0, maxDepth);
        }

        private static TSource FirstOrDefaultRecursive<TSource>(
            IEnumerable<TSource> self,
            Func<TSource, bool> predicate,
            Func<TSource, IEnumerable<TSource>> childEnumerableSelector,
            int depth,
            int maxDepth)
            where TSource : class
        {
            // Depth starts at 0, so maxDepth 2 searches the top level and its direct children
            // only, and maxDepth 0 returns null at once.
            if (depth >= maxDepth)
            {
                return default;
            }

            // The whole current level is checked before any children, then each item's children
            // are searched depth-first in order and the first hit is returned.
            var foundItem = self.FirstOrDefault(predicate);
            if (foundItem != null)
            {
                return foundItem;
            }

            foreach (var item in self)
            {
                var childEnumerable = childEnumerableSelector.Invoke(item);
                if (childEnumerable != null)
                {
                    var result = FirstOrDefaultRecursive(
                        childEnumerable,
                        predicate,
                        childEnumerableSelector,
                        depth + 1,
                        maxDepth);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }

            return default;
        }

        public static ICollection<T> TakeSafe<T>(this ICollection<T> collection, int count)
        {
            // Returns the same instance when it already fits and a new list otherwise.
            return collection.Count <= count ? collection : collection.Take(count).ToList();
        }

        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source)
        {
            return new ObservableCollection<T>(source);
        }

        /// <summary>
        /// Runs eagerly over the sequence and returns the same instance, not a copy.
        /// </summary>
        public static IEnumerable<T> ForEach<T>(this IEnumerable<T> enumerable, Action<T> action)
        {
            foreach (var item in enumerable)
            {
                action(item);
            }

            return enumerable;
        }
        
        public static IEnumerable<T> TakeEnd<T>(this IEnumerable<T> enumerable, int count)
        {
            var totalCount = enumerable.Count();
            // Counts the sequence, then skips all but the last count items; with 10 items and
            // count 3 it skips 7.
            return totalCount <= count ? enumerable : enumerable.Skip(totalCount - count);
        }
        
        public static IEnumerable<T> TakeEnd<T>(this IEnumerable<T> enumerable, int count, int endOffset)
        {
            var totalCount = enumerable.Count() - endOffset;
            // Takes count items that end endOffset items before the end. With 10 items, count 3
            // and offset 2: totalCount is 8, TakeEnd(5) keeps items 6 to 10, and Take(3) yields
            // items 6 to 8. With 4 items the same call keeps the first 2.
            return totalCount <= count ? enumerable.Take(totalCount) : enumerable.TakeEnd(count + endOffset).Take(count);
        }

        public static bool ContainsIgnoreCase(this IEnumerable<string> enumerable, string str)
        {
            return enumerable.Any(s => s.EqualsIgnoreCase(str));
        }
    }
}
