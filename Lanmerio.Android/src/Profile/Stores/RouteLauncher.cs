using Android.Content;
using Xamarin.Essentials;

namespace Lanmerio.Android.Profile.Stores
{
    /// <summary>
    /// Builds a route to a store in a maps app the user picks.
    /// </summary>
    internal static class RouteLauncher
    {
        public static void Open(Context context, Location location, string chooserTitle)
        {
            var uri = global::Android.Net.Uri.Parse(FormattableString.Invariant(
                $"geo:{location.Latitude},{location.Longitude}?q={location.Latitude},{location.Longitude}"));
            var intent = new Intent(Intent.ActionView, uri);
            context.StartActivity(Intent.CreateChooser(intent, chooserTitle));
        }
    }
}
