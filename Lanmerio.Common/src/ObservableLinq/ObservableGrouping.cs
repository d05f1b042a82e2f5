/*
 * Holds one key's elements as an observable range collection and carries StartIndex, the source
 * position of the group's first element as last recorded by the grouped view that owns it.
 */
namespace ObservableLinq
{
    using System.Collections.Generic;
    using System.Linq;
    using Lanmerio.Common;

    public class ObservableGrouping<TKey, TElement> : ObservableRangeCollection<TElement>, IObservableGrouping<TKey, TElement>
    {
        private int _startIndex;

        public ObservableGrouping(TKey key)
        {
            this.Key = key;
        }

        /// <summary>
        /// Takes both the key and the elements from a LINQ grouping.
        /// </summary>
        public ObservableGrouping(IGrouping<TKey, TElement> grouping)
            : this(grouping.Key, grouping)
        {
        }

        public ObservableGrouping(TKey key, IEnumerable<TElement> collection)
            : base(collection)
        {
            Key = key;
        }

        public ObservableGrouping(TKey key, List<TElement> list)
                : base(list)
        {
            Key = key;
        }

        public TKey Key
        {
            get;
        }

        /// <summary>
        /// Raises a property change only when the value actually differs.
        /// </summary>
        internal int StartIndex
        {
            get => _startIndex;
            set
            {
                if (_startIndex == value)
                    return;

                _startIndex = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.StartIndex);
            }
        }
    }
}
