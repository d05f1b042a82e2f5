/*
 * Presents several RecyclerView adapters as one list, laid end to end in the order given. A global
 * position becomes a child index and a local position by walking the children's item counts. Item
 * ids and view types carry the child index in their last three decimal digits, so holder creation
 * and later holder callbacks can be routed back to the right child. In common-views mode, the
 * child that last bound each holder is remembered instead. Child change notifications are observed
 * only while this adapter has observers of its own, and each one is shifted by the child's offset
 * before being raised again.
 */
using Android.Views;
using Android.Runtime;
using AndroidX.RecyclerView.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ViewSparsedRecycler
{
    public class ConcatAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Multiplier that packs the child index into ids and view types, and also the cap on the
        /// number of children, since the index must fit in the remainder 0..999.
        /// </summary>
        public const int ADAPTER_NUMBER_RESERVE = 1000;
        /// <summary>
        /// Largest child item id accepted, equal to long.MaxValue divided by ADAPTER_NUMBER_RESERVE
        /// with the remainder dropped.
        /// </summary>
        public const long MAX_ITEM_ID = 9223372036854775;
        /// <summary>
        /// Largest child view type accepted when view types are not common, equal to int.MaxValue
        /// divided by ADAPTER_NUMBER_RESERVE with the remainder dropped.
        /// </summary>
        public const int MAX_VIEW_TYPE = 2147483;

        /// <summary>
        /// Children in display order; the index in this list is what packed ids and view types
        /// carry.
        /// </summary>
        private List<RecyclerView.Adapter> _adapters = new List<RecyclerView.Adapter>();
        /// <summary>
        /// Observer registered on each child while this adapter has observers, kept so it can be
        /// unregistered later.
        /// </summary>
        private Dictionary<RecyclerView.Adapter, EventAdapterDataObserver> _subscriptions =
            new Dictionary<RecyclerView.Adapter, EventAdapterDataObserver>();
        /// <summary>
        /// Child that last bound each holder; weak keys let collected holders drop out of the
        /// table.
        /// </summary>
        private ConditionalWeakTable<RecyclerView.ViewHolder, RecyclerView.Adapter> _holderAdapters =
            new ConditionalWeakTable<RecyclerView.ViewHolder, RecyclerView.Adapter>();

        /// <summary>
        /// Each adapter goes through Concat, so a repeated adapter or more than
        /// ADAPTER_NUMBER_RESERVE adapters throws; children cannot be added after construction.
        /// </summary>
        public ConcatAdapter(IEnumerable<RecyclerView.Adapter> adapters, bool usesCommonViews = false)
        {
            UsesCommonViews = usesCommonViews;
            foreach (var adapter in adapters)
            {
                Concat(adapter);
            }
        }
        public ConcatAdapter(params RecyclerView.Adapter[] adapters) : this((IEnumerable<RecyclerView.Adapter>)adapters) { }

        /// <summary>
        /// True only when every child has stable ids; with no children it is true.
        /// </summary>
        public new bool HasStableIds => _adapters.All(a => a.HasStableIds);

        /// <summary>
        /// Recomputed from the children on each read, so a child's count change shows at once.
        /// </summary>
        public override int ItemCount => _adapters.Sum(a => a.ItemCount);

        /// <summary>
        /// When true, children's view types pass through unchanged. Holders are then created by
        /// whichever child returns one first, and are routed back to the child that last bound them
        /// (by position if never bound) instead of by view type.
        /// </summary>
        public bool UsesCommonViews { get; }

        /// <summary>
        /// Example: the child at index 3 returning id 42 gives 42 * 1000 + 3 = 42003.
        /// </summary>
        public override long GetItemId(int position)
        {
            var (adapterPosition, itemPosition) = ResolveAdapterPosition(position);
            var adapter = _adapters[adapterPosition];
            var adapterItemId = adapter.GetItemId(itemPosition);

            if (adapterItemId > MAX_ITEM_ID)
            {
                throw new InvalidOperationException($"Adapter {adapter} contains item with " +
                    $"id that exceeds maximum of concatenating adapter");
            }
            return adapterItemId * ADAPTER_NUMBER_RESERVE + adapterPosition;
        }

        /// <summary>
        /// Example: the child at index 2 returning view type 5 gives 5002. In common-views mode the
        /// child's type passes through as is, so equal types from different children are treated as
        /// one type.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            var (adapterIndex, itemIndex) = ResolveAdapterPosition(position);
            var adapter = _adapters[adapterIndex];
            var viewType = adapter.GetItemViewType(itemIndex);

            if (UsesCommonViews)
            {
                return viewType;
            }

            if (viewType > MAX_VIEW_TYPE)
            {
                throw new InvalidOperationException(
                    $"Adapter {adapter} contains item with view type that exceeds the number " +
                    $"allotted to each concatenated adapter if used viewTypes are not common");
            }
            return viewType * ADAPTER_NUMBER_RESERVE + adapterIndex;
        }

        public override void OnAttachedToRecyclerView(RecyclerView recyclerView)
        {
            _adapters.ForEach(a => a.OnAttachedToRecyclerView(recyclerView));
        }

        /// <summary>
        /// The child is recorded before delegating so GetAdapterForHolder can later send this
        /// holder's callbacks to it.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var (adapterPosition, itemPosition) = ResolveAdapterPosition(position);
            RememberAdapterForHolder(holder, _adapters[adapterPosition]);
            _adapters[adapterPosition].OnBindViewHolder(holder, itemPosition);
        }
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position, IList<Java.Lang.Object> payloads)
        {
            var (adapterPosition, itemPosition) = ResolveAdapterPosition(position);
            RememberAdapterForHolder(holder, _adapters[adapterPosition]);
            _adapters[adapterPosition].OnBindViewHolder(holder, itemPosition, payloads);
        }

        /// <summary>
        /// In common-views mode the children are asked in order and the first non-null holder is
        /// returned; the lazy Select stops there, and null comes back if no child returns one.
        /// Otherwise the packed type is split, e.g. 5002 gives child 2 and child type 5.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (UsesCommonViews)
            {
                return _adapters.Select(a => a.OnCreateViewHolder(parent, viewType)).FirstOrDefault(vh => vh != null);
            }

            var adapterIndex = viewType % ADAPTER_NUMBER_RESERVE;
            var adapterViewType = viewType / ADAPTER_NUMBER_RESERVE;

            return _adapters[adapterIndex].OnCreateViewHolder(parent, adapterViewType);
        }

        public override void OnDetachedFromRecyclerView(RecyclerView recyclerView)
        {
            _adapters.ForEach(a => a.OnDetachedFromRecyclerView(recyclerView));
        }

        /// <summary>
        /// Holder callbacks are sent to the owning child found by GetAdapterForHolder.
        /// </summary>
        public override bool OnFailedToRecycleView(Java.Lang.Object holder)
        {
            var adapter = GetAdapterForHolder(holder);
            return adapter.OnFailedToRecycleView(holder);
        }

        public override void OnViewAttachedToWindow(Java.Lang.Object holder)
        {
            var adapter = GetAdapterForHolder(holder);
            adapter.OnViewAttachedToWindow(holder);
        }
        public override void OnViewDetachedFromWindow(Java.Lang.Object holder)
        {
            var adapter = GetAdapterForHolder(holder);
            adapter.OnViewDetachedFromWindow(holder);
        }
        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            var adapter = GetAdapterForHolder(holder);
            adapter.OnViewRecycled(holder);
        }

        /// <summary>
        /// Children are subscribed only when the first observer arrives, and the children's
        /// combined HasStableIds is copied into the base property at that moment.
        /// </summary>
        public override void RegisterAdapterDataObserver(RecyclerView.AdapterDataObserver observer)
        {
            if (!HasObservers)
            {
                _adapters.ForEach(SubscribeToAdapterChanges);
                base.HasStableIds = HasStableIds;
            }

            base.RegisterAdapterDataObserver(observer);
        }

        /// <summary>
        /// Unsubscribes from all children once the last observer has gone.
        /// </summary>
        public override void UnregisterAdapterDataObserver(RecyclerView.AdapterDataObserver observer)
        {
            base.UnregisterAdapterDataObserver(observer);

            if (!HasObservers)
            {
                _adapters.ForEach(UnsubscribeFromAdapterChanges);
            }
        }

        private void Concat(RecyclerView.Adapter adapter)
        {
            EnsureCanAddAdapter(adapter);

            _adapters.Add(adapter);
        }

        /// <summary>
        /// Throws when the child count has reached the reserve or when the adapter is already in
        /// the list.
        /// </summary>
        private void EnsureCanAddAdapter(RecyclerView.Adapter adapter)
        {
            if (_adapters.Count == ADAPTER_NUMBER_RESERVE)
            {
                throw new InvalidOperationException($"Cannot concatenate more than {ADAPTER_NUMBER_RESERVE} of adapters");
            }
            if (_adapters.Contains(adapter))
            {
                throw new InvalidOperationException("Adapter has already been added");
            }
        }

        /// <summary>
        /// Casts the Java holder, then picks a child. In common-views mode this is the remembered
        /// binder, or else the child covering the holder's adapter position; otherwise it is the
        /// remainder of the packed view type, e.g. 5002 % 1000 = 2.
        /// </summary>
        private RecyclerView.Adapter GetAdapterForHolder(Java.Lang.Object javaHolder)
        {
            var holder = javaHolder.JavaCast<RecyclerView.ViewHolder>();

            int adapterIndex = -1;
            if (UsesCommonViews)
            {
                if (_holderAdapters.TryGetValue(holder, out var boundAdapter)) return boundAdapter;
                adapterIndex = ResolveAdapterPosition(holder.AdapterPosition).Item1;
            }
            else
            {
                adapterIndex = holder.ItemViewType % ADAPTER_NUMBER_RESERVE;
            }

            return _adapters[adapterIndex];
        }

        /// <summary>
        /// ConditionalWeakTable.Add throws on an existing key, so any earlier entry is removed
        /// first to allow rebinding to another child.
        /// </summary>
        private void RememberAdapterForHolder(RecyclerView.ViewHolder holder, RecyclerView.Adapter adapter)
        {
            _holderAdapters.Remove(holder);
            _holderAdapters.Add(holder, adapter);
        }

        /// <summary>
        /// Sum of the item counts of all children before the given one; with counts 3, 0 and 4, the
        /// third child's offset is 3.
        /// </summary>
        private int GetAdapterOffset(RecyclerView.Adapter adapter)
        {
            return _adapters.TakeWhile(a => a != adapter).Sum(a => a.ItemCount);
        }

        /// <summary>
        /// A full change in any child is raised as a full change of the whole list.
        /// </summary>
        private void OnAdapterChanged(object sender, EventArgs e)
        {
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Child positions are shifted by the child's offset; a change at 2 in a child with offset
        /// 7 is raised at 9.
        /// </summary>
        private void OnAdapterItemRangeChanged(object sender, EventAdapterDataObserver.ItemRangeChangedEventArgs e)
        {
            var adapter = sender as RecyclerView.Adapter;
            NotifyItemRangeChanged(e.PositionStart + GetAdapterOffset(adapter), e.ItemCount, e.Payload);
        }

        private void OnAdapterItemRangeInserted(object sender, EventAdapterDataObserver.ItemRangeInsertedEventArgs e)
        {
            var adapter = sender as RecyclerView.Adapter;
            NotifyItemRangeInserted(e.PositionStart + GetAdapterOffset(adapter), e.ItemCount);
        }

        /// <summary>
        /// Both ends of the move shift by the same offset, because each observer belongs to a
        /// single child.
        /// </summary>
        private void OnAdapterItemRangeMoved(object sender, EventAdapterDataObserver.ItemRangeMovedEventArgs e)
        {
            var adapter = sender as RecyclerView.Adapter;
            var offset = GetAdapterOffset(adapter);
            NotifyItemMoved(e.FromPosition + offset, e.ToPosition + offset);
        }

        private void OnAdapterItemRangeRemoved(object sender, EventAdapterDataObserver.ItemRangeRemovedEventArgs e)
        {
            var adapter = sender as RecyclerView.Adapter;
            NotifyItemRangeRemoved(e.PositionStart + GetAdapterOffset(adapter), e.ItemCount);
        }

        /// <summary>
        /// Subtracts each child's count until the position falls inside one. Example with counts 3,
        /// 0 and 4 and position 5: 5 is past the first child, leaving 2; the empty child is passed
        /// over; 2 fits the third child, giving (2, 2).
        /// </summary>
        private (int adapterIndex, int adapterPosition) ResolveAdapterPosition(int position)
        {
            int adapterIndex = 0, adapterPosition = position;

            foreach (var adapter in _adapters)
            {
                if (adapterPosition <= adapter.ItemCount - 1) break;

                adapterPosition -= adapter.ItemCount;
                adapterIndex++;
            }

            return (adapterIndex, adapterPosition);
        }

        /// <summary>
        /// The observer raises its events with the child as sender, and the handlers use that
        /// sender to find the offset.
        /// </summary>
        private void SubscribeToAdapterChanges(RecyclerView.Adapter adapter)
        {
            var observer = new EventAdapterDataObserver(adapter);
            observer.Changed += OnAdapterChanged;
            observer.ItemRangeChanged += OnAdapterItemRangeChanged;
            observer.ItemRangeInserted += OnAdapterItemRangeInserted;
            observer.ItemRangeMoved += OnAdapterItemRangeMoved;
            observer.ItemRangeRemoved += OnAdapterItemRangeRemoved;

            adapter.RegisterAdapterDataObserver(observer);
            _subscriptions[adapter] = observer;
        }

        /// <summary>
        /// A child with no recorded observer is left alone.
        /// </summary>
        private void UnsubscribeFromAdapterChanges(RecyclerView.Adapter adapter)
        {
            if (!_subscriptions.TryGetValue(adapter, out var observer)) return;

            observer.Changed -= OnAdapterChanged;
            observer.ItemRangeChanged -= OnAdapterItemRangeChanged;
            observer.ItemRangeInserted -= OnAdapterItemRangeInserted;
            observer.ItemRangeMoved -= OnAdapterItemRangeMoved;
            observer.ItemRangeRemoved -= OnAdapterItemRangeRemoved;

            adapter.UnregisterAdapterDataObserver(observer);
            _subscriptions.Remove(adapter);
        }
    }
}
