using System.Collections.ObjectModel;

namespace Lanmerio.Common.Extensions
{
    public static class ObservableCollectionNotifyExtensions
    {
        /// <summary>
        /// Puts the item at index back in its place, which raises a Replace change for it, so bound
        /// views re-read that item.
        /// </summary>
        public static void ForceNotifyItemChanged<T>(this ObservableCollection<T> collection, int index)
        {
            collection[index] = collection[index];
        }
    }
}
