/*
 * Appends each item of the given sequence to the collection through its own Add, in enumeration
 * order, with no check for duplicates.
 */
using System.Collections.Generic;

namespace Lanmerio.Common.Extensions
{
    public static class CollectionExtensions
    {
        public static void AddCollection<T>(this ICollection<T> source, IEnumerable<T> collection)
        {
            foreach (var item in collection)
            {
                source.Add(item);
            }
        }
    }
}
