// Stand-in for AndroidX.Core.Location.LocationManagerCompat (androidx.core): handed to the LocationManager.
using Android.Locations;

namespace AndroidX.Core.Location
{
    public static class LocationManagerCompat
    {
        public static bool IsLocationEnabled(LocationManager locationManager) => locationManager.IsLocationEnabled;
    }
}
