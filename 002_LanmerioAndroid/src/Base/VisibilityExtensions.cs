using Android.Views;

namespace Lanmerio.Android.Base
{
    public static class VisibilityExtensions
    {
        public static ViewStates BoolToVisible(this bool visible) => Converter.BoolToVisible(visible);

        public static bool VisibilityToBool(this ViewStates visibility) => visibility == ViewStates.Visible;
    }
}
