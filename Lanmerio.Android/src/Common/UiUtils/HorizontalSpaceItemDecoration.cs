/*
 * Spaces items in a horizontal list. The first item gets the start inset on its left, and every
 * item but the last gets the gap on its right. The last item gets the end inset instead.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;

namespace Lanmerio.Android.Common.UiUtils
{
    /// <summary>
    /// All three dp values are converted once, at construction.
    /// </summary>
    internal class HorizontalSpaceItemDecoration(int spaceInDp, int startSpaceInDp, int endSpaceInDp) : RecyclerView.ItemDecoration
    {
        private readonly int _spaceInPx = Converter.DpToPx(spaceInDp);
        private readonly int _startSpaceInPx = Converter.DpToPx(startSpaceInDp);
        private readonly int _endSpaceInPx = Converter.DpToPx(endSpaceInDp);

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            // A single item is both first and last, so it gets the start inset and the end inset.
            if (IsFirstItem(parent, view))
                outRect.Left = _startSpaceInPx;
            if (IsLastItem(parent, view))
                outRect.Right = _endSpaceInPx;
            else
                outRect.Right = _spaceInPx;
        }

        protected static bool IsFirstItem(RecyclerView parent, View currentView)
        {
            return parent.GetChildAdapterPosition(currentView) == 0;
        }

        protected static bool IsLastItem(RecyclerView parent, View currentView)
        {
            // Compares against the adapter's current item count. A view with no adapter position
            // (-1) matches only when the count is 0.
            return parent.GetChildAdapterPosition(currentView) == parent.GetAdapter().ItemCount - 1;
        }
    }
}
