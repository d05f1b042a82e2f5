// Stand-in for Xamarin.Essentials.DistanceUnits: the unit the code asks distances in.
namespace Xamarin.Essentials
{
    public enum DistanceUnits
    {
        Kilometers
    }
}
