/*
 * Adds a start margin before the first item and an end margin after the last item of a
 * RecyclerView, as left and right offsets. Every other item gets no offset, and "last" is judged
 * against the given adapter's item count.
 */
using AndroidX.RecyclerView.Widget;

namespace Lanmerio.Android.Common.UiUtils
{
    public class StartEndMarginDivider : RecyclerView.ItemDecoration
    {
        public StartEndMarginDivider(RecyclerView.Adapter adapter, int marginStart, int marginEnd)
        {
            Adapter = adapter;
            MarginStart = marginStart;
            MarginEnd = marginEnd;
        }

        public RecyclerView.Adapter Adapter { get; }

        public int MarginStart { get; }

        public int MarginEnd { get; }

        public override void GetItemOffsets(global::Android.Graphics.Rect outRect, global::Android.Views.View view, RecyclerView parent, RecyclerView.State state)
        {
            // A view being removed can report −1 here; that falls through to the default case.
            var position = parent.GetChildAdapterPosition(view);
            switch (position)
            {
                // A single-item list is both first and last, so it gets both margins. This case
                // has to come before case 0, or the end margin would be lost.
                case 0 when position == Adapter.ItemCount - 1:
                    outRect.Left = MarginStart;
                    outRect.Right = MarginEnd;
                    break;
                case 0:
                    outRect.Left = MarginStart;
                    break;
                default:
                {
                    // Middle items get no offset at all, so only the two ends are inset.
                    if (position == Adapter.ItemCount - 1)
                    {
                        outRect.Right = MarginEnd;
                    }

                    break;
                }
            }
        }
    }
}
