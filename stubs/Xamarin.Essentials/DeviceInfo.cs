// Stand-in for Xamarin.Essentials.DeviceInfo (the served package only throws off a device): the
// stand-in's fixed Android device.
namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;

        public static string VersionString => "13";

        public static string Manufacturer => "Generic";

        public static string Model => "Stand-in device";
    }
}
