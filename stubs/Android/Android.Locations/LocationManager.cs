// Stand-in for Android.Locations.LocationManager (Mono.Android): the device's location service; the
// host stand-in's location is on.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Locations
{
    [Register("android/location/LocationManager", DoNotGenerateAcw = true)]
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";

        protected LocationManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public static LocationManager FromContext(Context context) => context.GetSystemService(Context.LocationService) as LocationManager;

        /// <summary>
        /// Both always report true and ignore the provider. Android reads the device settings, and
        /// throws for a null provider.
        /// </summary>
        public bool IsLocationEnabled => true;

        public bool IsProviderEnabled(string provider) => true;
    }
}
