using Android.App;
using Android.Views;

namespace Lanmerio.Android.Extensions
{
    public static class ActivityExtensions
    {
        /// <summary>
        /// The root of the activity's view hierarchy (its window's decor view), or null without a
        /// window.
        /// </summary>
        public static View? GetRootView(this Activity activity) => activity.Window?.DecorView.RootView;
    }
}
