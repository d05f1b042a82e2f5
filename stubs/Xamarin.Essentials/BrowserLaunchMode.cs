// Stand-in for Xamarin.Essentials.BrowserLaunchMode; the member the code names.
namespace Xamarin.Essentials
{
    public enum BrowserLaunchMode
    {
        External
    }
}
