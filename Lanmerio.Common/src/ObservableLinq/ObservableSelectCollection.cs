/*
 * Maintains a projected copy of a source list, mapping each source item through a selector and
 * mirroring each add, remove, replace, move and reset at the same indexes. Handlers edit the
 * backing List directly, which bypasses ObservableCollection's own notification path, so each one
 * raises the Count, indexer and CollectionChanged events itself.
 */
namespace ObservableLinq
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Linq;

    internal class ObservableSelectCollection<TSource, TResult> : ObservableCollection<TResult>
    {
        readonly Func<TSource, TResult> _selector;
        readonly IList<TSource> _source;

        private void OnSourceCollectionAddEvent(NotifyCollectionChangedEventArgs e)
        {
            // Materialised once so the same projected objects are both stored and reported in the
            // event.
            var newItems = e.NewItems.Cast<TSource>().Select(_selector).ToList();

            Items.InsertRange(e.NewStartingIndex, newItems);

            this.OnPropertyChanged(EventArgsCache.CountPropertyChanged);
            this.OnPropertyChanged(EventArgsCache.IndexerPropertyChanged);
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, newItems, e.NewStartingIndex));
        }

        /// <summary>
        /// Exposes the backing store as List&lt;TResult&gt; for range operations; the cast holds
        /// only while the backing store really is a List&lt;TResult&gt;.
        /// </summary>
        protected List<TResult> Items => (List<TResult>)base.Items;

        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    OnSourceCollectionAddEvent(e);
                    break;

                case NotifyCollectionChangedAction.Remove:
                    OnSourceCollectionRemoveEvent(e);
                    break;

                case NotifyCollectionChangedAction.Replace:
                    OnSourceCollectionReplaceEvent(e);
                    break;

                case NotifyCollectionChangedAction.Move:
                    OnSourceCollectionMoveEvent(e);
                    break;

                case NotifyCollectionChangedAction.Reset:
                    OnSourceCollectionResetEvent();
                    break;
            }
        }

        private void OnSourceCollectionMoveEvent(NotifyCollectionChangedEventArgs e)
        {
            var oldItems = Items.GetRange(e.OldStartingIndex, e.OldItems.Count);

            // NewStartingIndex counts positions after the removal, matching how
            // ObservableCollection reports moves. Example: moving the item at 1 to 3 in a, b, c, d
            // removes b to give a, c, d and inserts at 3 to give a, c, d, b.
            Items.RemoveRange(e.OldStartingIndex, e.OldItems.Count);
            Items.InsertRange(e.NewStartingIndex, oldItems);

            // A move leaves the count unchanged, so only the indexer change is raised.
            OnPropertyChanged(EventArgsCache.IndexerPropertyChanged);

            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, oldItems, e.NewStartingIndex, e.OldStartingIndex));
        }

        private void OnSourceCollectionRemoveEvent(NotifyCollectionChangedEventArgs e)
        {
            var oldItems = Items.GetRange(e.OldStartingIndex, e.OldItems.Count);

            Items.RemoveRange(e.OldStartingIndex, e.OldItems.Count);

            OnPropertyChanged(EventArgsCache.CountPropertyChanged);
            OnPropertyChanged(EventArgsCache.IndexerPropertyChanged);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, oldItems, e.OldStartingIndex));
        }

        private void OnSourceCollectionReplaceEvent(NotifyCollectionChangedEventArgs e)
        {
            // The old projected results are taken before removal so the Replace event can report
            // them.
            var oldItems = Items.GetRange(e.OldStartingIndex, e.OldItems.Count);
            var newItems = e.NewItems.Cast<TSource>().Select(_selector).ToList();

            Items.RemoveRange(e.OldStartingIndex, e.OldItems.Count);
            Items.InsertRange(e.OldStartingIndex, newItems);

            // Count is announced only when the old and new batch sizes differ.
            if (e.OldItems.Count != e.NewItems.Count)
                OnPropertyChanged(EventArgsCache.CountPropertyChanged);

            OnPropertyChanged(EventArgsCache.IndexerPropertyChanged);

            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, newItems, oldItems, e.OldStartingIndex));
        }

        private void OnSourceCollectionResetEvent()
        {
            // Compared before clearing, since the old count is lost after Clear; the Count change
            // is raised only when the sizes differ.
            var countChanged = Items.Count != _source.Count;

            Items.Clear();
            // Every source item is projected again, so results created earlier are discarded
            // rather than reused.
            Items.AddRange(_source.Select(_selector));

            if (countChanged)
                OnPropertyChanged(EventArgsCache.CountPropertyChanged);

            OnPropertyChanged(EventArgsCache.IndexerPropertyChanged);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
