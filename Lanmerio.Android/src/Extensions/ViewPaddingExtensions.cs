using Android.Views;
using Lanmerio.Android.Base;

namespace Lanmerio.Android.Extensions
{
    public static class ViewPaddingExtensions
    {
        /// <summary>
        /// Sets the padding given in density-independent pixels.
        /// </summary>
        public static void SetPaddingDp(this View view, int left, int top, int right, int bottom) =>
            view.SetPadding(Converter.DpToPx(left), Converter.DpToPx(top), Converter.DpToPx(right), Converter.DpToPx(bottom));
    }
}
