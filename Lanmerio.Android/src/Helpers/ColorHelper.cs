using Android.Content;
using Android.Graphics;
using AndroidX.Core.Content;

namespace Lanmerio.Android.Helpers
{
    public static class ColorHelper
    {
        /// <summary>
        /// The color of a color resource, for the context's theme.
        /// </summary>
        public static Color FromId(Context context, int colorResId) => new Color(ContextCompat.GetColor(context, colorResId));
    }
}
