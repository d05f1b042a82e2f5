/*
 * Keeps a live, grouped view of a source list: the source's change events are turned into edits on
 * per-key groups, and groups and their elements are kept in the order their elements hold in the
 * source. Source positions are found by looking elements up with IndexOf, so ordering and group
 * placement depend on the source already holding its post-change contents when a handler runs.
 * Each group records a StartIndex, the source index of its first element, which the move handler
 * compares against to decide whether a whole group must shift. Add, remove and replace edit
 * existing groups in place, creating or dropping groups only when a key appears or a group
 * empties; reset rebuilds everything from the source.
 */
namespace ObservableLinq
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;

    /// <summary>
    /// Each element of Items is expected to be an ObservableGrouping, since the handlers cast
    /// groups to that type to edit them.
    /// </summary>
    internal class ObservableGroupCollection<TKey, TElement> : ObservableRangeCollection<IObservableGrouping<TKey, TElement>>
    {
        /// <summary>
        /// Source list that the position lookups read; IndexOf returns the first match, so
        /// duplicate elements all resolve to the earliest occurrence.
        /// </summary>
        private readonly IList<TElement> _source;
        /// <summary>
        /// Key of each element, used to route added or replacing items to a group and to rebuild
        /// groups on reset.
        /// </summary>
        private readonly Func<TElement, TKey> _keySelector;

        /// <summary>
        /// Sets each group's StartIndex to the source index of its first element; every group must
        /// be non-empty because element [0] is read.
        /// </summary>
        private void UpdateGroupStartIndexes()
        {
            foreach (ObservableGrouping<TKey, TElement> group in Items)
            {
                group.StartIndex = _source.IndexOf((group as IReadOnlyList<TElement>)[0]);
            }
        }

        /// <summary>
        /// Returns the index of the first existing group whose first element sits at or after the
        /// new grouping's first element in the source, or Items.Count to append. Example: existing
        /// groups start at source 0, 4 and 9 and the new grouping starts at 6, so the check fails
        /// at 0 and 4, passes at 9 and returns 2.
        /// </summary>
        private int FindInsertPositionForGrouping(IEnumerable<TElement> groupingToAdd)
        {
            var insertFromIndex = _source.IndexOf(groupingToAdd.First());
            for (var i = 0; i < Items.Count; i++)
            {
                var firstInGroup = ((IReadOnlyList<TElement>)Items[i])[0];
                if (_source.IndexOf(firstInGroup) >= insertFromIndex)
                {
                    return i;
                }
            }

            return Items.Count;
        }

        /// <summary>
        /// Walks the group backward while its elements lie at or after sourceIndex in the source
        /// and returns where that trailing run starts, so new items land before every member that
        /// follows them. Example: members at source 1, 4, 9 with sourceIndex 5: j=2 (9) sets
        /// position 2, j=1 (4) is below 5 and stops, giving 2; with sourceIndex 10 nothing changes
        /// it and Count, 3, is returned.
        /// </summary>
        private int FindInsertPositionInGrouping(IObservableGrouping<TKey, TElement> existingGrouping, int sourceIndex)
        {
            var insertPosition = existingGrouping.Count;

            for (var j = existingGrouping.Count - 1; j >= 0; j--)
            {
                if (_source.IndexOf(existingGrouping[j]) < sourceIndex)
                {
                    break;
                }
                insertPosition = j;
            }

            return insertPosition;
        }

        /// <summary>
        /// Counts how many group members appear in the source before item, which is the item's
        /// index inside the group after the move; a null source entry never counts as a match, so a
        /// null item is compared against the whole source.
        /// </summary>
        private int FindNewInnerGroupPosition(TElement item, ICollection<TElement> existingGrouping)
        {
            return _source.TakeWhile(x => !(x?.Equals(item) == true)).Count(existingGrouping.Contains);
        }

        /// <summary>
        /// Moves the moved items as one block, located by the first item's current index in the
        /// group and a target computed from the source; returns false when that position is
        /// unchanged.
        /// </summary>
        private bool TryMoveItemsWithinTheGroup(IEnumerable<TElement> movingItems, ObservableGrouping<TKey, TElement> itemsGroup)
        {
            var firstItem = movingItems.First();

            var oldPosition = itemsGroup.IndexOf(firstItem);
            var newPosition = FindNewInnerGroupPosition(firstItem, itemsGroup);
            if (oldPosition == newPosition)
                return false;

            itemsGroup.MoveRange(oldPosition, newPosition, movingItems.Count());
            return true;
        }

        private void OnSourceCollectionAddEvent(NotifyCollectionChangedEventArgs e)
        {
            // Grouping the batch by key lets one InsertRange per key handle several new items.
            var addedItems = e.NewItems.Cast<TElement>().GroupBy(_keySelector);

            var groupsToInsert = new List<ObservableGrouping<TKey, TElement>>();

            foreach (var newGrouping in addedItems)
            {
                IObservableGrouping<TKey, TElement> existingGrouping = Items.Find(g => g.Key?.Equals(newGrouping.Key)==true);

                if (existingGrouping is ObservableGrouping<TKey, TElement> observableGrouping)
                {
                    // NewStartingIndex is the source index of the first new item, so existing
                    // members before it stay ahead of the batch.
                    var insertPosition = FindInsertPositionInGrouping(existingGrouping, e.NewStartingIndex);

                    observableGrouping.InsertRange(insertPosition, newGrouping);
                    continue;
                }

                groupsToInsert.Add(new ObservableGrouping<TKey, TElement>(newGrouping));
            }

            if (groupsToInsert.Count > 0)
            {
                var addOffset = 0;

                // GroupBy buffers every position before the loop inserts anything, so each key is
                // a slot in the list as it was; addOffset shifts later slots by the groups already
                // inserted. Example: two new groups bound for slot 1 and then one for slot 3 go in
                // at 1 and then at 3 + 2 = 5.
                foreach (var newGroupsPiece in groupsToInsert.GroupBy(FindInsertPositionForGrouping))
                {
                    var insertPosition = newGroupsPiece.Key + addOffset;
                    InsertRange(insertPosition, newGroupsPiece);
                    addOffset += newGroupsPiece.Count();
                }
                return;
            }

            // Reached only when every added item joined an existing group, so the group list
            // itself did not change and only the indexer change is raised.
            OnIndexerPropertyChanged();
        }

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
                    OnSourceCollectionResetEvent(e);
                    break;
            }
        }

        private void OnSourceCollectionMoveEvent(NotifyCollectionChangedEventArgs e)
        {
            bool rearrangedGroups = false;

            // Moved items are bucketed by the group that currently holds each one; Find uses
            // Contains, so an element present in two groups goes to the first.
            foreach (var existingGrouping in e.OldItems.Cast<TElement>().GroupBy(x => Items.Find(g => g.Contains(x))))
            {
                var itemsGroup = (ObservableGrouping<TKey, TElement>)existingGrouping.Key;

                // Items are reordered inside their group first, then the group's own first element
                // is checked to see whether the group must shift among its siblings.
                if (TryMoveItemsWithinTheGroup(existingGrouping, itemsGroup))
                    rearrangedGroups = true;

                if (TryMoveGroup(itemsGroup))
                    rearrangedGroups = false;
            }

            if (rearrangedGroups)
            {
                OnIndexerPropertyChanged();
            }
        }

        /// <summary>
        /// Uses the stored StartIndex as the group's previous source position; when the first
        /// element now sits earlier, the group steps back past preceding groups whose StartIndex is
        /// at least the new index, and when it sits later it steps forward past groups that start
        /// at or before it. Example: StartIndexes 0, 3, 6 and the last group's first element now at
        /// 2: the group at 1 (3) is passed, the one at 0 stops the scan, so it moves from 2 to 1.
        /// </summary>
        private bool TryMoveGroup(ObservableGrouping<TKey, TElement> existingGrouping)
        {
            int currentIndex = existingGrouping.StartIndex;
            var sourceIndex = _source.IndexOf(existingGrouping[0]);
            if (sourceIndex == currentIndex)
                return false;

            var oldIndex = Items.IndexOf(existingGrouping);
            var newIndex = oldIndex;

            if (sourceIndex < currentIndex)
            {
                for (var i = 0; i < oldIndex; i++)
                {
                    // Scans backward from the slot before the group toward the start and stops at the
                    // first group that starts before it in the source.
                    var idx = oldIndex - i - 1;
                    var prevGroup = (ObservableGrouping<TKey, TElement>)Items[idx];
                    if (sourceIndex > prevGroup.StartIndex)
                        break;

                    newIndex = idx;
                }

            }
            else if (sourceIndex > currentIndex)
            {
                // Starts at oldIndex itself, whose StartIndex is the old, smaller value, so the
                // first pass never breaks before later groups are tested.
                for (var i = oldIndex; i < Items.Count; i++)
                {
                    var nextGroup = (ObservableGrouping<TKey, TElement>)Items[i];
                    if (sourceIndex < nextGroup.StartIndex)
                        break;

                    newIndex = i;
                }

            }

            if (newIndex != oldIndex)
            {
                MoveItem(oldIndex, newIndex);
                // Stores the group's current source index, which later moves compare against.
                existingGrouping.StartIndex = sourceIndex;
                return true;
            }

            return false;
        }

        private void OnSourceCollectionRemoveEvent(NotifyCollectionChangedEventArgs e)
        {
            // Removed items are bucketed by their containing group so each group gets a single
            // RemoveRange.
            IEnumerable<IGrouping<IObservableGrouping<TKey, TElement>, TElement>> removedItems = e.OldItems.Cast<TElement>().GroupBy(x => Items.Find(g => g.Contains(x)));
            List<IObservableGrouping<TKey, TElement>> groupsToRemove = new List<IObservableGrouping<TKey, TElement>>();

            foreach (IGrouping<IObservableGrouping<TKey, TElement>, TElement> removingItemsGroup in removedItems)
            {
                ObservableGrouping<TKey, TElement> existingGrouping = (ObservableGrouping<TKey, TElement>)removingItemsGroup.Key;
                existingGrouping.RemoveRange(removingItemsGroup);

                // Groups left empty are collected and dropped together, which keeps the non-empty
                // rule that UpdateGroupStartIndexes and the position helpers rely on.
                if (existingGrouping.Count == 0)
                {
                    groupsToRemove.Add(existingGrouping);
                }
            }

            if (groupsToRemove.Count > 0)
            {
                RemoveRange(groupsToRemove);
                return;
            }

            // Reached only when no group emptied; elements changed inside groups but the group
            // list did not.
            OnIndexerPropertyChanged();
        }

        /// <summary>
        /// Pairs each group holding replaced items with the new items of the same key: a match is
        /// swapped in at the position of the first old item, otherwise the old items are removed.
        /// New key batches left unpaired become new groups, and groups emptied by the removals are
        /// dropped before those are inserted.
        /// </summary>
        private void OnSourceCollectionReplaceEvent(NotifyCollectionChangedEventArgs e)
        {
            var replacingItems = e.OldItems.Cast<TElement>().GroupBy(x => Items.Find(g => g.Contains(x))).ToList();
            var enumerable = e.NewItems.Cast<TElement>().GroupBy(_keySelector);
            var newElementsGroups = enumerable.ToList();
            var groupsToInsert = new List<ObservableGrouping<TKey, TElement>>();

            foreach (var oldGrouping in replacingItems)
            {
                var existingGrouping = (ObservableGrouping<TKey, TElement>)oldGrouping.Key;

                var itemsCount = oldGrouping.Count();

                IGrouping<TKey, TElement> newItemsGrouping = newElementsGroups.Find(g => g.Key?.Equals(existingGrouping.Key) ==true);
                if (newItemsGrouping != null && newItemsGrouping.Any())
                {
                    var rangeStart = existingGrouping.IndexOf(oldGrouping.First());

                    existingGrouping.ReplaceRange(rangeStart, itemsCount, newItemsGrouping);
                    // Removing the consumed batch keeps it from also being added as a new group
                    // below.
                    newElementsGroups.Remove(newItemsGrouping);
                }
                else
                {
                    existingGrouping.RemoveRange(oldGrouping);
                    if (existingGrouping.Count == 0)
                    {
                        groupsToInsert.Add(existingGrouping);
                    }
                }
            }

            // With no group dropped and no new group to add, only the indexer change is raised.
            if (groupsToInsert.Count == 0 && newElementsGroups.Count == 0)
            {
                OnIndexerPropertyChanged();
                return;
            }

            if (groupsToInsert.Count > 0)
                RemoveRange(groupsToInsert);

            if (newElementsGroups.Count > 0)
            {
                var addOffset = 0;

                // Same slot-and-offset insertion as the add handler, with each key batch wrapped
                // in a new group.
                foreach (var newValuesGrouping in newElementsGroups.GroupBy(x => FindInsertPositionForGrouping(x), x => new ObservableGrouping<TKey, TElement>(x)))
                {
                    var addPosition = newValuesGrouping.Key + addOffset;

                    InsertRange(addPosition, newValuesGrouping);

                    addOffset += newValuesGrouping.Count();
                }
            }
        }

        private void OnSourceCollectionResetEvent(NotifyCollectionChangedEventArgs e)
        {
            // Reset events normally carry no NewItems, so the rebuild reads the whole source.
            var groupedItems = _source.GroupBy(_keySelector, (key, elements) => new ObservableGrouping<TKey, TElement>(key, elements));

            // GroupBy yields groups in the order each key first appears in the source.
            var countChanged = Items.Count != groupedItems.Count();

            // Items is filled before StartIndex is refreshed, since UpdateGroupStartIndexes reads
            // the new groups.
            Items.Clear();
            Items.AddRange(groupedItems);

            UpdateGroupStartIndexes();

            // Count is announced only when the number of groups differs; the indexer and reset
            // notifications always follow.
            if (countChanged)
                OnPropertyChanged(EventArgsCache.CountPropertyChanged);

            OnIndexerPropertyChanged();
            OnCollectionReset();
        }
    }
}
