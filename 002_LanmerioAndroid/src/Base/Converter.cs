using System;
using Android.Views;

namespace Lanmerio.Android.Base
{
    public static class Converter
    {
        public static ViewStates BoolToVisible(this bool visible) => visible ? ViewStates.Visible : ViewStates.Gone;

        public static ViewStates BoolToInvisibleVisibility(bool visible) => visible ? ViewStates.Visible : ViewStates.Invisible;

        public static bool VisibilityToBool(this ViewStates visibility) => visibility == ViewStates.Visible;

        public static int DpToPx(this float dp) =>
            (int)Math.Round(dp * (global::Android.App.Application.Context.Resources?.DisplayMetrics?.Density ?? 1f));

        public static int DpToPx(this int dp) => DpToPx((float)dp);

        public static int PxToDp(int px) =>
            (int)Math.Round(px / (global::Android.App.Application.Context.Resources?.DisplayMetrics?.Density ?? 1f));
    }
}
