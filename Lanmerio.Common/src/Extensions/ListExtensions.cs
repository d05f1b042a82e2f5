/*
 * Offers null-or-empty tests for several list types, plus a case-insensitive string search that
 * returns the first matching index.
 */
using System.Collections;
using System.Collections.Generic;

namespace Lanmerio.Common.Extensions
{
    public static class ListExtensions
    {
        public static bool IsNullOrEmpty<T>(this IReadOnlyList<T> list)
        {
            return list == null || list.Count <= 0;
        }

        public static bool IsNullOrEmpty<T>(this List<T> list)
        {
            return list == null || list.Count <= 0;
        }

        public static bool IsNotNullOrEmpty<T>(this List<T> list)
        {
            return list != null && list.Count > 0;
        }

        public static bool IsNotNullOrEmpty(this IList list)
        {
            return list != null && list.Count > 0;
        }

        public static int IndexOfIgnoreCase(this IList<string> @this, string str)
        {
            // The search string is the receiver of EqualsIgnoreCase, compared against each element
            // in order; -1 means no match.
            for (var index = 0; index < @this.Count; index++)
            {
                if (str.EqualsIgnoreCase(@this[index]))
                {
                    return index;
                }
            }

            return -1;
        }
    }
}
