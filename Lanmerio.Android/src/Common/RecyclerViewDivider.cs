/*
 * Item decoration that adds Offset pixels of space to the right of and below every item. The left
 * and top insets are left as they are.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace Lanmerio.Android.Common
{
    public class RecyclerViewDivider : RecyclerView.ItemDecoration
    {
        public int Offset { get; set; }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state) {
            outRect.Right = outRect.Bottom = Offset;
        }
    }
}
