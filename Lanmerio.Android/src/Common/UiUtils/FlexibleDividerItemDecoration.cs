/*
 * Draws a divider under each RecyclerView item, chosen per adapter position by a caller function
 * as either a drawable or a view. Item offsets reserve the divider's height below each item, and
 * OnDraw paints the same divider into that gap. Drawables are drawn inside bounds, while views are
 * measured, laid out and rendered into a bitmap first. The last item can be skipped through the
 * inherited flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using ImTools;

namespace Lanmerio.Android.Common.UiUtils
{
    public class FlexibleDividerItemDecoration : VerticalSpaceItemDecoration
    {
        public class DrawableOrView : Union<Unit, Drawable, View> { }

        private readonly Func<int, DrawableOrView.union> _getDividerByPosition;

        /// <summary>
        /// Passes 0 as the base spacing because the offset comes from each divider's height
        /// instead.
        /// </summary>
        public FlexibleDividerItemDecoration(Func<int, DrawableOrView.union> getDividerByPosition, bool skipLastItem = true)
            : base(0, skipLastItem)
        {
            _getDividerByPosition = getDividerByPosition;
        }

        /// <summary>
        /// A view divider is measured and laid out before its height is read, so the reserved space
        /// equals the height the view lays out to. An unlaid view would report 0.
        /// </summary>
        protected override int GetBottomOffset(RecyclerView parent, View currentView)
        {
            return (SkipLastItem && IsLastItem(parent, currentView))
            ? 0
            : GetDividerHeight(MeasureDivider(parent, GetDividerForView(parent, currentView)));
        }

        /// <summary>
        /// Measure and layout are run for their side effect, and the same divider is returned so
        /// the call can feed GetDividerHeight. Width is fixed to the RecyclerView's width; height
        /// is unconstrained.
        /// </summary>
        private static DrawableOrView.union MeasureDivider(RecyclerView parent, DrawableOrView.union divider)
        {
            divider.Match(
                drawable => Unit.unit,
                dividerView =>
                {
                    dividerView.Measure(
                        View.MeasureSpec.MakeMeasureSpec(parent.Width, MeasureSpecMode.Exactly),
                        View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified)
                    );
                    dividerView.Layout(0, 0, dividerView.MeasuredWidth, dividerView.MeasuredHeight);
                    return Unit.unit;
                });
            return divider;
        }

        public override void OnDraw(Canvas c, RecyclerView recycler, RecyclerView.State state)
        {
            // Only attached children are visited, and each divider starts at its child's bottom
            // edge.
            GetChildren(recycler).ToList().ForEach(childView =>
            {
                if (SkipLastItem && IsLastItem(recycler, childView))
                    return;

                DrawDivider(recycler, childView, c, GetDividerForView(recycler, childView));
            });
        }

        private static Unit DrawDivider(RecyclerView recycler, View childView, Canvas c, DrawableOrView.union divider)
        {
            return divider.Match(
                drawable =>
                {
                    // For example, a drawable with intrinsic height 2 under a child whose bottom
                    // is 300 fills rows 300 to 302 across the full width.
                    drawable.SetBounds(
                        left: 0,
                        top: childView.Bottom,
                        right: recycler.Width,
                        bottom: childView.Bottom + GetDividerHeight(divider));

                    drawable.Draw(c);

                    return Unit.unit;
                },
                dividerView =>
                {
                    // A fresh bitmap is rendered on every draw pass and placed at the left edge,
                    // just below the child.
                    c.DrawBitmap(PrepareDividerView(recycler, dividerView), 0, childView.Bottom, new Paint());
                    return Unit.unit;
                });
        }

        /// <summary>
        /// The child's adapter position picks the divider. A child with no adapter position passes
        /// -1 to the function.
        /// </summary>
        private DrawableOrView.union GetDividerForView(RecyclerView recycler, View currentView)
        {
            return _getDividerByPosition(recycler.GetChildAdapterPosition(currentView));
        }

        /// <summary>
        /// A view's height is only meaningful after layout, which MeasureDivider and
        /// PrepareDividerView perform before calling this.
        /// </summary>
        private static int GetDividerHeight(DrawableOrView.union divider)
        {
            return divider.Match(
                drawable => drawable.IntrinsicHeight,
                dividerView => dividerView.Height
            );
        }

        /// <summary>
        /// Null children are skipped.
        /// </summary>
        private static IEnumerable<View> GetChildren(ViewGroup recyclerView)
        {
            for (int i = 0; i < recyclerView.ChildCount; i++)
            {
                var child = recyclerView.GetChildAt(i);
                if (child != null)
                {
                    yield return child;
                }
            }
        }

        private static Bitmap PrepareDividerView(RecyclerView parent, View dividerView)
        {
            dividerView.Measure(
                View.MeasureSpec.MakeMeasureSpec(parent.Width, MeasureSpecMode.Exactly),
                View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified)
            );
            dividerView.Layout(0, 0, dividerView.MeasuredWidth, dividerView.MeasuredHeight);

            // The bitmap height comes from the view laid out just above, so it matches the offset
            // reserved in GetBottomOffset.
            var bitmap = Bitmap.CreateBitmap(parent.Width, GetDividerHeight(Union<Unit, Drawable, View>.Of(dividerView)), Bitmap.Config.Argb8888 ?? throw new NullReferenceException(nameof(Bitmap.Config.Argb8888)))
                ?? throw new NullReferenceException(nameof(Bitmap));

            dividerView.Draw(new Canvas(bitmap));

            return bitmap;
        }
    }
}
