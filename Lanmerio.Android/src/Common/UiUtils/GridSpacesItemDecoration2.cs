/*
 * Surrounds every grid item with half the requested gap on each side. Two neighbouring items
 * together leave the full gap, while the outer edges get only half.
 */
using System;
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;

namespace Lanmerio.Android.Common.UiUtils
{
    public class GridSpacesItemDecoration2 : RecyclerView.ItemDecoration
    {
        private readonly int _verticalSpaceInPx;
        private readonly int _horizontalSpaceInPx;

        public GridSpacesItemDecoration2(int verticalSpaceInDp, int horizontalSpaceInDp)
        {
            // Halving happens after conversion. If DpToPx returns 33, each side gets 16 through
            // integer division, so neighbours end up 32px apart.
            _verticalSpaceInPx = Converter.DpToPx(verticalSpaceInDp) / 2;
            _horizontalSpaceInPx = Converter.DpToPx(horizontalSpaceInDp) / 2;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            outRect.Right = _horizontalSpaceInPx;
            outRect.Left = _horizontalSpaceInPx;
            outRect.Bottom = _verticalSpaceInPx;
            outRect.Top = _verticalSpaceInPx;
        }
    }
}
