using Android.App;
using Android.Views;

namespace Lanmerio.Android.Extensions
{
    public static class ViewPositionExtensions
    {
        /// <summary>
        /// The view's top in the coordinates of one of its ancestors: the tops of the view and of
        /// each parent below that ancestor, summed.
        /// </summary>
        public static int GetTopRelativeTo(this View view, View ancestor)
        {
            var top = 0;
            for (var current = view; current != null && current != ancestor; current = current.Parent as View)
            {
                top += current.Top;
            }

            return top;
        }

        /// <summary>
        /// The root of the activity's view hierarchy (its window's decor view), or null without a
        /// window.
        /// </summary>
        public static View? GetRootView(this Activity activity) => activity.Window?.DecorView.RootView;
    }
}
