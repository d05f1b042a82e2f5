using Android.Content;
using Android.Util;

namespace Lanmerio.Android.Extensions
{
    public static class ContextExtensions
    {
        /// <summary>
        /// Density-independent pixels in the context's display pixels.
        /// </summary>
        public static float ConvertDpToPx(this Context context, float dp) =>
            TypedValue.ApplyDimension(ComplexUnitType.Dip, dp, context.Resources!.DisplayMetrics);
    }
}
