/*
 * A LinearLayoutManager whose children can be forced to one fixed size, and whose scrolling can be
 * turned off. Each time RecyclerView checks a child's layout params, the size from CellSizeFunc is
 * written into them.
 */
using System;
using AndroidX.RecyclerView.Widget;
using Android.Runtime;
using Android.Util;

namespace Lanmerio.Android.Base
{
    public sealed class CustomSizeLinearLayoutManager : LinearLayoutManager
    {
        /// <summary>
        /// Read on every params check, so changes take effect on the next layout; when null, child
        /// sizes are left alone.
        /// </summary>
        public Func<RecyclerView.LayoutParams> CellSizeFunc { get; set; }
        public bool ScrollingEnabled { get; set; } = true;

        public CustomSizeLinearLayoutManager(global::Android.Content.Context context) : base(context)
        {

        }

        public CustomSizeLinearLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {

        }

        public CustomSizeLinearLayoutManager(global::Android.Content.Context context, int orientation, bool reverseLayout) : base(context, orientation, reverseLayout)
        {

        }

        public CustomSizeLinearLayoutManager(global::Android.Content.Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {

        }

        public override bool CheckLayoutParams(RecyclerView.LayoutParams lp) 
        {
            if (CellSizeFunc != null) 
            {
                var cellSize = CellSizeFunc();
                lp.Width = cellSize.Width;
                lp.Height = cellSize.Height;
            }
            // Always true, so RecyclerView keeps and reuses the params it was given, now resized,
            // instead of generating new ones.
            return true;
        }

        /// <summary>
        /// Both axes return the same flag, so false stops scrolling in either direction.
        /// </summary>
        public override bool CanScrollHorizontally() => ScrollingEnabled;
        public override bool CanScrollVertically() => ScrollingEnabled;
    }
}
