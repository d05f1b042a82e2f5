// Stand-in for Xamarin.Essentials.PermissionStatus (the served package only throws off a
// device); the members the code names.
namespace Xamarin.Essentials
{
    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Granted
    }
}
