/*
 * Bool-to-visibility extensions; each one only forwards to the matching helper in the shared
 * Converter class.
 */
using static Lanmerio.Android.Base.Converter;

namespace Lanmerio.Android.Extensions
{
    public static class BoolToVisibilityExtensions
    {
        public static global::Android.Views.ViewStates ToVisibility(this bool value) => BoolToVisible(value);

        public static global::Android.Views.ViewStates ToInvisibleVisibility(this bool value) => BoolToInvisibleVisibility(value);
    }
}
