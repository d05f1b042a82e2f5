// Stand-in for Xamarin.Essentials.NetworkAccess; the member the code names.
namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Internet
    }
}
