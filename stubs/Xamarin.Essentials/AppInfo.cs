// Stand-in for Xamarin.Essentials.AppInfo (the served package only throws off a device): the
// installed app's version, fixed for the stand-in's package, and its settings screen, which
// does not exist off a device.
namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        public static string VersionString => "1.0.0";

        public static string BuildString => "1";

        public static void ShowSettingsUI()
        {
        }
    }
}
