// Stand-in for AndroidX.Core.Content.Resources.ResourcesCompat (androidx.core): drawables come from the application
// context (there is one set of resources and one theme here).
using Android.Graphics.Drawables;

namespace AndroidX.Core.Content.Resources
{
    public static class ResourcesCompat
    {
        public static Drawable GetDrawable(Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) =>
            Android.App.Application.Context.GetDrawable(id);
    }
}
