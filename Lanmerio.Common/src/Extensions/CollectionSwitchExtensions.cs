using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Lanmerio.Common.Extensions
{
    public static class CollectionSwitchExtensions
    {
        /// <summary>
        /// Replaces the content with the given items through single Clear and Add calls, so bound
        /// lists get item events instead of one reset.
        /// </summary>
        public static void SwitchTo<T>(this ObservableCollection<T> @this, IEnumerable<T> items)
        {
            var newItems = items.ToList();
            @this.Clear();
            foreach (var item in newItems)
            {
                @this.Add(item);
            }
        }
    }
}
