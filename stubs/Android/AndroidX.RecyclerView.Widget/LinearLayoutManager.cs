// Stand-in for AndroidX.RecyclerView.Widget.LinearLayoutManager and GridLayoutManager (androidx.recyclerview): they
// keep their settings (orientation, span count, span lookup); as nothing is laid out, every bound item counts
// as visible.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace AndroidX.RecyclerView.Widget
{
    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayoutManager(Context context) : this(context, Vertical, false)
        {
        }

        public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
        {
            Orientation = orientation;
            ReverseLayout = reverseLayout;
        }

        /// <summary>
        /// The attributes are ignored here; AndroidX reads orientation, reverse layout and
        /// stack-from-end from them.
        /// </summary>
        public LinearLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context)
        {
        }

        protected LinearLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int Orientation { get; set; }

        public bool ReverseLayout { get; set; }

        public bool StackFromEnd { get; set; }

        public override bool CanScrollHorizontally() => Orientation == Horizontal;

        public override bool CanScrollVertically() => Orientation == Vertical;

        public virtual bool CheckLayoutParams(RecyclerView.LayoutParams lp) => lp != null;

        public int FindFirstVisibleItemPosition() => ItemCount > 0 ? 0 : RecyclerView.NoPosition;

        public int FindFirstCompletelyVisibleItemPosition() => FindFirstVisibleItemPosition();

        public int FindLastVisibleItemPosition() => ItemCount - 1;

        public int FindLastCompletelyVisibleItemPosition() => FindLastVisibleItemPosition();

        public void ScrollToPositionWithOffset(int position, int offset)
        {
        }
    }

    public class GridLayoutManager : LinearLayoutManager
    {
        public GridLayoutManager(Context context, int spanCount) : base(context)
        {
            SpanCount = spanCount;
        }

        public GridLayoutManager(Context context, int spanCount, int orientation, bool reverseLayout) : base(context, orientation, reverseLayout)
        {
            SpanCount = spanCount;
        }

        protected GridLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int SpanCount { get; set; }

        public SpanSizeLookup GetSpanSizeLookup() => spanSizeLookup;

        public void SetSpanSizeLookup(SpanSizeLookup lookup)
        {
            spanSizeLookup = lookup;
        }

        SpanSizeLookup spanSizeLookup = new DefaultSpanSizeLookup();

        public abstract class SpanSizeLookup : Java.Lang.Object
        {
            public abstract int GetSpanSize(int position);

            /// <summary>
            /// This stub ignores span sizes; AndroidX's default counts the spans taken by the items
            /// before the position.
            /// </summary>
            public virtual int GetSpanIndex(int position, int spanCount) => position % spanCount;
        }

        public sealed class DefaultSpanSizeLookup : SpanSizeLookup
        {
            public override int GetSpanSize(int position) => 1;
        }
    }
}
