// Stand-in for AndroidX.Core.Content.Resources.ResourcesCompat (androidx.core): handed to Resources.
using Android.Graphics.Drawables;

namespace AndroidX.Core.Content.Resources
{
    public static class ResourcesCompat
    {
        public static Drawable GetDrawable(Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) =>
            res.GetDrawable(id, theme);
    }
}
