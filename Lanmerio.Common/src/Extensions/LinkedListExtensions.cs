/*
 * Yields each node from First along Next, lazily, so callers see the nodes and not only their
 * values.
 */
using System.Collections.Generic;

namespace Lanmerio.Common.Extensions
{
    public static class LinkedListExtensions
    {
        public static IEnumerable<LinkedListNode<T>> EnumerateNodes<T>(this LinkedList<T> list)
        {
            var node = list.First;
            while (node != null)
            {
                yield return node;

                node = node.Next;
            }
        }
    }
}
