/*
 * Recycler adapter driven by delegates: the item list, a layout id or a view holder factory, an
 * optional view type function, a bind action and a row click callback. Setting DataSource moves
 * the collection-change subscription to the new list and redraws everything; each change of a list
 * that raises change events also redraws everything. Every bind gets a fresh composite disposable,
 * kept per holder and disposed on that holder's next bind, when the holder is recycled, or when
 * the disposable from DisposeViewHolders is disposed.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Reactive.Disposables;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace Lanmerio.Android.Base
{
    /// <summary>
    /// A recycler adapter over a list of items; a list that raises collection changes refreshes
    /// the rows. Each bind gets a disposable that is cleared when the holder is bound again.
    /// </summary>
    public class ObservableRecyclerAdapter<T, VH> : RecyclerView.Adapter where VH : RecyclerView.ViewHolder
    {
        /// <summary>
        /// One composite per currently bound holder, holding the bind delegate's subscriptions and
        /// the click handler.
        /// </summary>
        private readonly Dictionary<RecyclerView.ViewHolder, CompositeDisposable> _bindings =
            new Dictionary<RecyclerView.ViewHolder, CompositeDisposable>();

        private IList<T>? _dataSource;

        public int CellLayoutId { get; set; }

        public Func<ViewGroup, int, VH>? CreateViewHolderDelegate { get; set; }

        public Func<int, int>? GetItemViewTypeDelegate { get; set; }

        public Action<VH, T, int, CompositeDisposable>? BindViewHolderDelegate { get; set; }

        public Action<VH, T, int>? ClickCallback { get; set; }

        public IList<T>? DataSource
        {
            get => _dataSource;
            set
            {
                // Setting the same list again does nothing, so it neither resubscribes nor
                // redraws.
                if (ReferenceEquals(_dataSource, value))
                {
                    return;
                }

                if (_dataSource is INotifyCollectionChanged oldSource)
                {
                    oldSource.CollectionChanged -= OnCollectionChanged;
                }

                _dataSource = value;
                if (_dataSource is INotifyCollectionChanged newSource)
                {
                    newSource.CollectionChanged += OnCollectionChanged;
                }

                NotifyDataSetChanged();
            }
        }

        public override int ItemCount => _dataSource?.Count ?? 0;

        /// <summary>
        /// Without the delegate every row has the view type CellLayoutId, which OnCreateViewHolder
        /// then inflates as a layout id.
        /// </summary>
        public override int GetItemViewType(int position) =>
            GetItemViewTypeDelegate?.Invoke(position) ?? CellLayoutId;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (CreateViewHolderDelegate != null)
            {
                return CreateViewHolderDelegate(parent, viewType);
            }

            // Here viewType is used as a layout resource id, as with the CellLayoutId default. VH
            // needs a public constructor that takes a single View.
            var view = LayoutInflater.From(parent.Context)!.Inflate(viewType, parent, false)!;
            return (VH)Activator.CreateInstance(typeof(VH), view)!;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // A reused holder first drops what its previous bind set up, so subscriptions and
            // click handlers do not pile up on it.
            if (_bindings.TryGetValue(holder, out var previous))
            {
                previous.Dispose();
            }

            var disposable = new CompositeDisposable();
            _bindings[holder] = disposable;

            var viewHolder = (VH)holder;
            var item = _dataSource![position];
            BindViewHolderDelegate?.Invoke(viewHolder, item, position, disposable);

            if (ClickCallback != null)
            {
                // The handler captures this bind's item and position and is removed with the
                // composite, so a tap always reports the row's latest bind.
                EventHandler onClick = (s, e) => ClickCallback(viewHolder, item, position);
                holder.ItemView.Click += onClick;
                disposable.Add(Disposable.Create(() => holder.ItemView.Click -= onClick));
            }
        }

        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            if (holder is RecyclerView.ViewHolder viewHolder && _bindings.Remove(viewHolder, out var disposable))
            {
                disposable.Dispose();
            }

            base.OnViewRecycled(holder);
        }

        /// <summary>
        /// A disposable that releases the bindings of every holder bound so far (for the view's end).
        /// </summary>
        public IDisposable DisposeViewHolders() => Disposable.Create(() =>
        {
            foreach (var disposable in _bindings.Values)
            {
                disposable.Dispose();
            }

            _bindings.Clear();
        });

        /// <summary>
        /// Any change, even an insert at one position, redraws the whole list, because the event is
        /// not turned into ranged notifications.
        /// </summary>
        private void OnCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e) => NotifyDataSetChanged();
    }
}
