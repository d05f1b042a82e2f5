/*
 * Rounds a view's corners: the view gets an outline provider that reports a rounded rectangle
 * covering the whole view, and clipping to that outline makes its drawing follow the rounded
 * shape.
 */
using Android.Graphics;
using Android.Views;

namespace Lanmerio.Android.Extensions
{
    public static class ViewRoundedCornersExtensions
    {
        /// <summary>
        /// Clips the view, background included, to a rectangle with corners of the given radius.
        /// </summary>
        public static void SetRoundedCorners(this View view, float radius)
        {
            view.OutlineProvider = new RoundedCornersOutlineProvider(radius);
            // Without this the outline only shapes the shadow; content and background would still
            // draw square corners.
            view.ClipToOutline = true;
        }

        private sealed class RoundedCornersOutlineProvider : ViewOutlineProvider
        {
            private readonly float _radius;

            public RoundedCornersOutlineProvider(float radius) => _radius = radius;

            /// <summary>
            /// The rectangle runs from 0,0 to the view's current width and height.
            /// </summary>
            public override void GetOutline(View? view, Outline? outline) =>
                outline?.SetRoundRect(0, 0, view!.Width, view.Height, _radius);
        }
    }
}
