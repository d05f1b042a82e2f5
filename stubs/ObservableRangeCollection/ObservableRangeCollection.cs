// Stand-in for ObservableRangeCollection<T> (System.Collections.ObjectModel; not served here): an
// ObservableCollection whose range operations change the list in one step and raise one
// collection notification each.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace System.Collections.ObjectModel
{
    public class ObservableRangeCollection<T> : ObservableCollection<T>
    {
        public ObservableRangeCollection()
        {
        }

        public ObservableRangeCollection(IEnumerable<T> collection)
            : base(collection)
        {
        }

        /// <summary>
        /// The backing list. ObservableCollection builds it as a List in both constructors.
        /// </summary>
        protected new List<T> Items => (List<T>)base.Items;

        /// <summary>Adds the items at the end, raising one Add.</summary>
        public void AddRange(IEnumerable<T> collection)
        {
            InsertRange(Count, collection);
        }

        /// <summary>Inserts the items at index, raising one Add with them and that index.</summary>
        public void InsertRange(int index, IEnumerable<T> collection)
        {
            if (collection == null)
                throw new ArgumentNullException(nameof(collection));
            if (index < 0 || index > Count)
                throw new ArgumentOutOfRangeException(nameof(index));

            CheckReentrancy();
            var newItems = collection.ToList();
            if (newItems.Count == 0)
                return;

            Items.InsertRange(index, newItems);

            OnPropertyChanged(EventArgsCache.CountPropertyChanged);
            OnIndexerPropertyChanged();
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, newItems, index));
        }

        /// <summary>
        /// Removes the first occurrence of each item. Items removed from one block raise one
        /// Remove with the block's index; items removed from several places raise one Reset.
        /// </summary>
        public void RemoveRange(IEnumerable<T> collection)
        {
            if (collection == null)
                throw new ArgumentNullException(nameof(collection));

            CheckReentrancy();
            // Each item takes the first occurrence not taken yet, as removing one by one would.
            var comparer = EqualityComparer<T>.Default;
            var taken = new bool[Items.Count];
            var positions = new List<int>();
            foreach (var item in collection.ToList())
            {
                var position = Enumerable.Range(0, Items.Count)
                    .FirstOrDefault(i => !taken[i] && comparer.Equals(Items[i], item), -1);
                if (position < 0)
                    continue;

                taken[position] = true;
                positions.Add(position);
            }

            if (positions.Count == 0)
                return;

            positions.Sort();
            var oldItems = positions.Select(i => Items[i]).ToList();
            for (var i = positions.Count - 1; i >= 0; i--)
            {
                Items.RemoveAt(positions[i]);
            }

            OnPropertyChanged(EventArgsCache.CountPropertyChanged);
            OnIndexerPropertyChanged();
            var start = positions[0];
            if (positions[positions.Count - 1] - start == positions.Count - 1)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, oldItems, start));
            }
            else
            {
                OnCollectionReset();
            }
        }

        /// <summary>Replaces the whole content with the items, raising one Reset.</summary>
        public void ReplaceRange(IEnumerable<T> collection)
        {
            if (collection == null)
                throw new ArgumentNullException(nameof(collection));

            CheckReentrancy();
            // The items are read before the list is cleared, since the source may be a lazy
            // query over this collection.
            var newItems = collection.ToList();
            var countChanged = Items.Count != newItems.Count;

            Items.Clear();
            Items.AddRange(newItems);

            if (countChanged)
                OnPropertyChanged(EventArgsCache.CountPropertyChanged);
            OnIndexerPropertyChanged();
            OnCollectionReset();
        }

        /// <summary>
        /// Replaces count items from index with the items: one Replace when as many come in as go
        /// out, otherwise one Reset.
        /// </summary>
        public void ReplaceRange(int index, int count, IEnumerable<T> collection)
        {
            if (collection == null)
                throw new ArgumentNullException(nameof(collection));
            if (index < 0 || count < 0 || index + count > Count)
                throw new ArgumentOutOfRangeException(nameof(index));

            CheckReentrancy();
            var newItems = collection.ToList();
            var oldItems = Items.GetRange(index, count);

            Items.RemoveRange(index, count);
            Items.InsertRange(index, newItems);

            if (oldItems.Count != newItems.Count)
            {
                OnPropertyChanged(EventArgsCache.CountPropertyChanged);
                OnIndexerPropertyChanged();
                OnCollectionReset();
                return;
            }

            OnIndexerPropertyChanged();
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, newItems, oldItems, index));
        }

        /// <summary>
        /// Moves count items starting at oldIndex so that they start at newIndex, raising one
        /// Move.
        /// </summary>
        public void MoveRange(int oldIndex, int newIndex, int count)
        {
            if (oldIndex < 0 || count < 0 || oldIndex + count > Count)
                throw new ArgumentOutOfRangeException(nameof(oldIndex));
            if (newIndex < 0 || newIndex + count > Count)
                throw new ArgumentOutOfRangeException(nameof(newIndex));

            CheckReentrancy();
            if (count == 0 || oldIndex == newIndex)
                return;

            var movedItems = Items.GetRange(oldIndex, count);
            Items.RemoveRange(oldIndex, count);
            Items.InsertRange(newIndex, movedItems);

            OnIndexerPropertyChanged();
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, movedItems, newIndex, oldIndex));
        }

        protected void OnIndexerPropertyChanged()
        {
            OnPropertyChanged(EventArgsCache.IndexerPropertyChanged);
        }

        protected void OnCollectionReset()
        {
            OnCollectionChanged(EventArgsCache.ResetCollectionChanged);
        }
    }
}
