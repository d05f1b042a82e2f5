using Android.Graphics;
using Android.Views;
using Lanmerio.Android.Base;

namespace Lanmerio.Android.Extensions
{
    public static class ViewVisibilityExtensions
    {
        /// <summary>
        /// Visible when true, Gone when false.
        /// </summary>
        public static void SetVisibility(this View view, bool visible) => view.Visibility = visible.BoolToVisible();

        /// <summary>
        /// Sets the height in the view's layout params (which must be there).
        /// </summary>
        public static void SetHeight(this View view, int height)
        {
            var layoutParams = view.LayoutParameters!;
            layoutParams.Height = height;
            view.LayoutParameters = layoutParams;
        }

        /// <summary>
        /// The part of the view visible on screen, in screen coordinates (as a touch's raw coordinates).
        /// </summary>
        public static Rect ScreenVisibleRect(this View view)
        {
            var rect = new Rect();
            view.GetGlobalVisibleRect(rect);
            return rect;
        }
    }
}
