// Stand-in for Xamarin.Essentials.DeviceDisplay (the served package only throws off a device):
// the stand-in's fixed device screen.
namespace Xamarin.Essentials
{
    public static class DeviceDisplay
    {
        public static DisplayInfo MainDisplayInfo { get; } = new DisplayInfo(1920);
    }
}
