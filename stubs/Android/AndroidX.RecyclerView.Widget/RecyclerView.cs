// Stand-in for AndroidX.RecyclerView.Widget.RecyclerView (androidx.recyclerview): a list view fed by an adapter.
// Setting the adapter, and each change the adapter notifies, makes the RecyclerView create (OnCreateViewHolder)
// and bind (OnBindViewHolder) a holder per item, so Holders reads one holder per adapter position and the item
// views are the RecyclerView's children. Nothing is measured, laid out or scrolled.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    public class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1;
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;
        public const int ScrollStateSettling = 2;
        public const int Horizontal = 0;
        public const int Vertical = 1;

        readonly List<ViewHolder> holders = new List<ViewHolder>();
        readonly List<ItemDecoration> decorations = new List<ItemDecoration>();
        readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener>();
        readonly DataObserver observer;
        Adapter adapter;
        LayoutManager layoutManager;

        public RecyclerView(Context context) : base(context)
        {
            observer = new DataObserver(this);
        }

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            observer = new DataObserver(this);
        }

        public RecyclerView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            observer = new DataObserver(this);
        }

        protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            observer = new DataObserver(this);
        }

        /// <summary>
        /// The bound holders, one per adapter position, in position order (stand-in only: what a test reads).
        /// </summary>
        public IReadOnlyList<ViewHolder> Holders => holders;

        public Adapter GetAdapter() => adapter;

        public virtual void SetAdapter(Adapter adapter)
        {
            if (this.adapter != null)
            {
                this.adapter.UnregisterAdapterDataObserver(observer);
                this.adapter.OnDetachedFromRecyclerView(this);
                RecycleAll();
            }
            this.adapter = adapter;
            if (adapter != null)
            {
                adapter.RegisterAdapterDataObserver(observer);
                adapter.OnAttachedToRecyclerView(this);
                Rebuild();
            }
        }

        public LayoutManager GetLayoutManager() => layoutManager;

        public virtual void SetLayoutManager(LayoutManager layout)
        {
            if (layoutManager != null)
                layoutManager.RecyclerView = null;
            layoutManager = layout;
            // A layout manager already attached to another RecyclerView is taken over silently
            // here; AndroidX throws IllegalArgumentException.
            if (layout != null)
                layout.RecyclerView = this;
        }

        public bool HasFixedSize { get; set; }

        public void SetHasFixedSize(bool hasFixedSize)
        {
            HasFixedSize = hasFixedSize;
        }

        public bool NestedScrollingEnabled { get; set; } = true;

        public int ScrollState => ScrollStateIdle;

        public ItemAnimator GetItemAnimator() => itemAnimator;

        public void SetItemAnimator(ItemAnimator animator)
        {
            itemAnimator = animator;
        }

        ItemAnimator itemAnimator;

        public int ItemDecorationCount => decorations.Count;

        public ItemDecoration GetItemDecorationAt(int index) => decorations[index];

        public void AddItemDecoration(ItemDecoration decor)
        {
            // Decorations are only kept: unlike in AndroidX, no offsets are asked for and nothing
            // is drawn.
            decorations.Add(decor);
        }

        public void AddItemDecoration(ItemDecoration decor, int index)
        {
            decorations.Insert(index < 0 ? decorations.Count : index, decor);
        }

        public void RemoveItemDecoration(ItemDecoration decor)
        {
            decorations.Remove(decor);
        }

        public void RemoveItemDecorationAt(int index)
        {
            decorations.RemoveAt(index);
        }

        public void AddOnScrollListener(OnScrollListener listener)
        {
            scrollListeners.Add(listener);
        }

        public void RemoveOnScrollListener(OnScrollListener listener)
        {
            scrollListeners.Remove(listener);
        }

        public void ClearOnScrollListeners()
        {
            scrollListeners.Clear();
        }

        public virtual void ScrollToPosition(int position)
        {
        }

        public virtual void SmoothScrollToPosition(int position)
        {
        }

        public virtual void SmoothScrollBy(int dx, int dy)
        {
        }

        public virtual int ComputeVerticalScrollOffset() => 0;

        public virtual int ComputeHorizontalScrollOffset() => 0;

        public int GetChildAdapterPosition(View child) => FindContainingViewHolder(child)?.AdapterPosition ?? NoPosition;

        public int GetChildLayoutPosition(View child) => GetChildAdapterPosition(child);

        /// <summary>
        /// A view that is not a holder's item view gives null; AndroidX throws
        /// IllegalArgumentException for a view whose parent is another view.
        /// </summary>
        public ViewHolder GetChildViewHolder(View child) => holders.FirstOrDefault(h => h.ItemView == child);

        public ViewHolder FindContainingViewHolder(View view)
        {
            for (var v = view; v != null; v = v.Parent as View)
            {
                var holder = GetChildViewHolder(v);
                if (holder != null)
                    return holder;
            }
            return null;
        }

        public ViewHolder FindViewHolderForAdapterPosition(int position) =>
            position >= 0 && position < holders.Count ? holders[position] : null;

        public ViewHolder FindViewHolderForLayoutPosition(int position) => FindViewHolderForAdapterPosition(position);

        /// <summary>
        /// Without stable ids every ItemId is NoPosition, so asking for that id finds the first
        /// holder; AndroidX returns null when the adapter has no stable ids.
        /// </summary>
        public ViewHolder FindViewHolderForItemId(long id) => holders.FirstOrDefault(h => h.ItemId == id);

        void RecycleAll()
        {
            foreach (var holder in holders)
                Recycle(holder);
            holders.Clear();
        }

        void Recycle(ViewHolder holder)
        {
            // The holder is recycled whatever IsRecyclable says; AndroidX leaves a holder marked
            // not recyclable out of its pool and does not call OnViewRecycled for it.
            if (holder.ItemView.Parent == this)
                RemoveView(holder.ItemView);
            adapter?.OnViewRecycled(holder);
            holder.Owner = null;
            holder.Position = NoPosition;
        }

        void Rebuild()
        {
            RecycleAll();
            Insert(0, adapter.ItemCount);
        }

        /// <summary>
        /// The data set changed: the holders shown are bound again to what now stands at their
        /// position (one whose view type changed is made anew), as RecyclerView reuses its holders;
        /// the rows beyond the new count go, new ones are added.
        /// </summary>
        void Refresh()
        {
            int count = adapter.ItemCount;
            if (holders.Count > count)
                Removed(count, holders.Count - count);
            Changed(0, holders.Count, null);
            Insert(holders.Count, count - holders.Count);
        }

        void Insert(int start, int count)
        {
            for (int i = start; i < start + count; i++)
            {
                int viewType = adapter.GetItemViewType(i);
                var holder = adapter.OnCreateViewHolder(this, viewType);
                holder.ItemViewType = viewType;
                holder.Owner = this;
                holders.Insert(i, holder);
                // Only OnCreateViewHolder and OnBindViewHolder reach the adapter.
                // OnViewAttachedToWindow and OnViewDetachedFromWindow are never called here,
                // unlike in AndroidX.
                AddView(holder.ItemView);
                Renumber();
                Bind(holder, i, null);
            }
            Renumber();
        }

        void Bind(ViewHolder holder, int position, IList<Java.Lang.Object> payloads)
        {
            holder.Position = position;
            holder.ItemId = adapter.HasStableIds ? adapter.GetItemId(position) : NoPosition;
            if (payloads == null || payloads.Count == 0)
                adapter.OnBindViewHolder(holder, position);
            else
                adapter.OnBindViewHolder(holder, position, payloads);
        }

        void Renumber()
        {
            for (int i = 0; i < holders.Count; i++)
                holders[i].Position = i;
        }

        void Changed(int start, int count, Java.Lang.Object payload)
        {
            for (int i = start; i < start + count && i < holders.Count; i++)
            {
                if (adapter.GetItemViewType(i) != holders[i].ItemViewType)
                {
                    Removed(i, 1);
                    Insert(i, 1);
                }
                else
                {
                    Bind(holders[i], i, payload == null ? null : new List<Java.Lang.Object> { payload });
                }
            }
        }

        void Removed(int start, int count)
        {
            for (int i = 0; i < count && start < holders.Count; i++)
            {
                Recycle(holders[start]);
                holders.RemoveAt(start);
            }
            Renumber();
        }

        void Moved(int from, int to)
        {
            if (from < 0 || from >= holders.Count || to < 0 || to >= holders.Count)
                return;
            var holder = holders[from];
            holders.RemoveAt(from);
            holders.Insert(to, holder);
            Renumber();
        }

        sealed class DataObserver : AdapterDataObserver
        {
            readonly RecyclerView view;

            public DataObserver(RecyclerView view)
            {
                this.view = view;
            }

            public override void OnChanged() => view.Refresh();

            public override void OnItemRangeChanged(int positionStart, int itemCount) => view.Changed(positionStart, itemCount, null);

            public override void OnItemRangeChanged(int positionStart, int itemCount, Java.Lang.Object payload) => view.Changed(positionStart, itemCount, payload);

            public override void OnItemRangeInserted(int positionStart, int itemCount) => view.Insert(positionStart, itemCount);

            public override void OnItemRangeRemoved(int positionStart, int itemCount) => view.Removed(positionStart, itemCount);

            public override void OnItemRangeMoved(int fromPosition, int toPosition, int itemCount)
            {
                for (int i = 0; i < itemCount; i++)
                    view.Moved(fromPosition + i, toPosition + i);
            }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            readonly List<AdapterDataObserver> observers = new List<AdapterDataObserver>();

            protected Adapter()
            {
            }

            protected Adapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public abstract int ItemCount { get; }

            /// <summary>
            /// This is a plain property here; AndroidX's SetHasStableIds throws
            /// IllegalStateException while observers are registered.
            /// </summary>
            public bool HasStableIds { get; set; }

            public bool HasObservers => observers.Count > 0;

            public virtual long GetItemId(int position) => NoPosition;

            public virtual int GetItemViewType(int position) => 0;

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public virtual void OnBindViewHolder(ViewHolder holder, int position, IList<Java.Lang.Object> payloads)
            {
                OnBindViewHolder(holder, position);
            }

            public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView)
            {
            }

            public virtual void OnDetachedFromRecyclerView(RecyclerView recyclerView)
            {
            }

            public virtual bool OnFailedToRecycleView(Java.Lang.Object holder) => false;

            public virtual void OnViewAttachedToWindow(Java.Lang.Object holder)
            {
            }

            public virtual void OnViewDetachedFromWindow(Java.Lang.Object holder)
            {
            }

            public virtual void OnViewRecycled(Java.Lang.Object holder)
            {
            }

            public virtual void RegisterAdapterDataObserver(AdapterDataObserver observer)
            {
                // Registering an observer twice is ignored here; AndroidX throws
                // IllegalStateException.
                if (!observers.Contains(observer))
                    observers.Add(observer);
            }

            public virtual void UnregisterAdapterDataObserver(AdapterDataObserver observer)
            {
                // An observer that was never registered is ignored here; AndroidX throws
                // IllegalStateException.
                observers.Remove(observer);
            }

            public void NotifyDataSetChanged() => Each(o => o.OnChanged());

            public void NotifyItemChanged(int position) => Each(o => o.OnItemRangeChanged(position, 1));

            public void NotifyItemChanged(int position, Java.Lang.Object payload) => Each(o => o.OnItemRangeChanged(position, 1, payload));

            public void NotifyItemRangeChanged(int positionStart, int itemCount) => Each(o => o.OnItemRangeChanged(positionStart, itemCount));

            public void NotifyItemRangeChanged(int positionStart, int itemCount, Java.Lang.Object payload) =>
                Each(o => o.OnItemRangeChanged(positionStart, itemCount, payload));

            public void NotifyItemInserted(int position) => Each(o => o.OnItemRangeInserted(position, 1));

            public void NotifyItemRangeInserted(int positionStart, int itemCount) => Each(o => o.OnItemRangeInserted(positionStart, itemCount));

            public void NotifyItemRemoved(int position) => Each(o => o.OnItemRangeRemoved(position, 1));

            public void NotifyItemRangeRemoved(int positionStart, int itemCount) => Each(o => o.OnItemRangeRemoved(positionStart, itemCount));

            public void NotifyItemMoved(int fromPosition, int toPosition) => Each(o => o.OnItemRangeMoved(fromPosition, toPosition, 1));

            void Each(Action<AdapterDataObserver> call)
            {
                foreach (var observer in observers.ToList())
                    call(observer);
            }
        }

        public abstract class AdapterDataObserver : Java.Lang.Object
        {
            public virtual void OnChanged()
            {
            }

            public virtual void OnItemRangeChanged(int positionStart, int itemCount)
            {
            }

            public virtual void OnItemRangeChanged(int positionStart, int itemCount, Java.Lang.Object payload)
            {
                OnItemRangeChanged(positionStart, itemCount);
            }

            public virtual void OnItemRangeInserted(int positionStart, int itemCount)
            {
            }

            public virtual void OnItemRangeRemoved(int positionStart, int itemCount)
            {
            }

            public virtual void OnItemRangeMoved(int fromPosition, int toPosition, int itemCount)
            {
            }
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView ?? throw new ArgumentNullException(nameof(itemView));
            }

            protected ViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public View ItemView { get; }

            internal RecyclerView Owner { get; set; }
            internal int Position { get; set; } = NoPosition;

            public int AdapterPosition => Position;

            public int BindingAdapterPosition => Position;

            public int AbsoluteAdapterPosition => Position;

            public int LayoutPosition => Position;

            public int ItemViewType { get; internal set; }

            public long ItemId { get; internal set; } = NoPosition;

            public bool IsRecyclable { get; private set; } = true;

            public void SetIsRecyclable(bool recyclable)
            {
                // This is a plain flag here; AndroidX counts nested SetIsRecyclable(false) calls,
                // and each one needs a matching SetIsRecyclable(true).
                IsRecyclable = recyclable;
            }
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            protected LayoutManager()
            {
            }

            protected LayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            internal RecyclerView RecyclerView { get; set; }

            public int ChildCount => RecyclerView?.Holders.Count ?? 0;

            public int ItemCount => RecyclerView?.GetAdapter()?.ItemCount ?? 0;

            public View GetChildAt(int index) =>
                RecyclerView != null && index >= 0 && index < RecyclerView.Holders.Count ? RecyclerView.Holders[index].ItemView : null;

            public int GetPosition(View view) => RecyclerView?.GetChildAdapterPosition(view) ?? NoPosition;

            public View FindViewByPosition(int position) => RecyclerView?.FindViewHolderForAdapterPosition(position)?.ItemView;

            public virtual bool CanScrollVertically() => false;

            public virtual bool CanScrollHorizontally() => false;

            public virtual void ScrollToPosition(int position)
            {
            }

            public virtual void SmoothScrollToPosition(RecyclerView recyclerView, State state, int position)
            {
            }

            public virtual bool SupportsPredictiveItemAnimations() => false;

            public virtual void OnLayoutChildren(Recycler recycler, State state)
            {
            }
        }

        public class ItemDecoration : Java.Lang.Object
        {
            public virtual void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state)
            {
            }

            public virtual void OnDraw(Canvas c, RecyclerView parent, State state)
            {
            }

            public virtual void OnDrawOver(Canvas c, RecyclerView parent, State state)
            {
            }
        }

        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState)
            {
            }

            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy)
            {
            }
        }

        public class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }

        public abstract class ItemAnimator : Java.Lang.Object
        {
        }

        public sealed class State : Java.Lang.Object
        {
            internal State()
            {
            }

            public int ItemCount { get; internal set; }
        }

        public sealed class Recycler : Java.Lang.Object
        {
            internal Recycler()
            {
            }
        }
    }
}
