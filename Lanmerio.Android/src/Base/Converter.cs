/*
 * Static helpers that turn a flag into a view visibility state and convert between
 * density-independent pixels and pixels using the application's display density.
 */
using System;
using Android.Views;

namespace Lanmerio.Android.Base
{
    public static class Converter
    {
        public static ViewStates BoolToVisible(bool visible) => visible ? ViewStates.Visible : ViewStates.Gone;

        public static ViewStates BoolToInvisibleVisibility(bool visible) => visible ? ViewStates.Visible : ViewStates.Invisible;

        /// <summary>
        /// Multiplies by the screen density and rounds, e.g. 16 dp at density 2.75 gives 44 px;
        /// with no resources or metrics the density falls back to 1.
        /// </summary>
        public static int DpToPx(float dp) =>
            (int)Math.Round(dp * (global::Android.App.Application.Context.Resources?.DisplayMetrics?.Density ?? 1f));

        public static int PxToDp(int px) =>
            (int)Math.Round(px / (global::Android.App.Application.Context.Resources?.DisplayMetrics?.Density ?? 1f));
    }
}
