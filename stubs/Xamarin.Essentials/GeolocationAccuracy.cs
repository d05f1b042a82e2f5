// Stand-in for Xamarin.Essentials.GeolocationAccuracy; the members the code names.
namespace Xamarin.Essentials
{
    public enum GeolocationAccuracy
    {
        Default,
        High
    }
}
