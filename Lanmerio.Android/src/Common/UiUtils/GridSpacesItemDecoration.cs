using AndroidX.RecyclerView.Widget;
using Android.Graphics;
using Lanmerio.Android.Base;
using View = Android.Views.View;

namespace Lanmerio.Android.Common.UiUtils
{
    /// <summary>
    /// Adds spacing between items of a two-column grid, with an extra side margin on the outer edge
    /// of each column. Other layout managers get no offsets.
    /// </summary>
    public class GridSpacesItemDecoration : RecyclerView.ItemDecoration
    {
        readonly int _spaceInPx;
        readonly int _marginsInPx;
        readonly Func<int, bool> _applySpaceDelegate;
        readonly bool _setUpWithBanners;

        public GridSpacesItemDecoration(int spaceInDp, int sideMarginsDp = 0, Func<int, bool> applySpaceDelegate = default, bool setUpWithBanners = false)
        {
            // Each cell gets half the space on each side, so two neighbouring cells add up to the
            // full gap. For example, 32 px becomes 16 px per side.
            _spaceInPx = Converter.DpToPx(spaceInDp) / 2;
            _marginsInPx = Converter.DpToPx(sideMarginsDp);

            _applySpaceDelegate = applySpaceDelegate;
            _setUpWithBanners = setUpWithBanners;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            base.GetItemOffsets(outRect, view, parent, state);

            var adapterPosition = parent.GetChildAdapterPosition(view);

            // If the delegate returns false, the item keeps the zero offsets set by the base call.
            if (_applySpaceDelegate is not null && !_applySpaceDelegate.Invoke(adapterPosition))
            {
                return;
            }

            if (parent.GetLayoutManager() is GridLayoutManager)
            {
                // Общий баннер занимает одну из ячеек сетки,
                // но эти отступы не должны применять к нему
                // Поэтому инкрементим позицию, чтобы все ок
                if (_setUpWithBanners)
                {
                    // Shifting by one keeps the column parity right for the items after a banner
                    // that takes the first cell.
                    adapterPosition++;
                }

                // Right-column items get their outer margin on the right, left-column items on the
                // left. After the shift above, the right column is at even positions with banners
                // and at odd positions without them. This assumes a span count of 2.
                if (adapterPosition % 2 == (_setUpWithBanners ? 0 : 1))
                {
                    outRect.Right = _spaceInPx + _marginsInPx;
                    outRect.Left = _spaceInPx;
                }
                else
                {
                    outRect.Left = _spaceInPx + _marginsInPx;
                    outRect.Right = _spaceInPx;
                }

                outRect.Bottom = outRect.Top = _spaceInPx;
            }
        }
    }
}
