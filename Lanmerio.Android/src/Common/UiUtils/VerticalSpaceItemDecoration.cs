/*
 * Adds a fixed bottom gap below each RecyclerView item and can leave the last item flush.
 * FlexibleDividerItemDecoration reuses the skip rule and overrides GetBottomOffset to size the gap
 * by its divider.
 */
using System;
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;

namespace Lanmerio.Android.Common.UiUtils
{
    public class VerticalSpaceItemDecoration : RecyclerView.ItemDecoration
    {
        private readonly int _spaceInPx;
        /// <summary>
        /// Protected, so subclasses apply the same last-item rule when drawing.
        /// </summary>
        protected readonly bool SkipLastItem;

        public VerticalSpaceItemDecoration(int spaceInDp, bool skipLastItem = true)
        {
            _spaceInPx = Converter.DpToPx(spaceInDp);
            SkipLastItem = skipLastItem;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            outRect.Bottom = GetBottomOffset(parent, view);
        }

        /// <summary>
        /// Override point for per-item gaps; GetItemOffsets sets only the bottom edge.
        /// </summary>
        protected virtual int GetBottomOffset(RecyclerView parent, View currentView)
        {
            return (SkipLastItem && IsLastItem(parent, currentView))
            ? 0
            : _spaceInPx;
        }

        protected static bool IsLastItem(RecyclerView parent, View currentView)
        {
            return parent.GetChildAdapterPosition(currentView) == parent.GetAdapter().ItemCount - 1;
        }
    }
}
