/*
 * Requests background location permission and returns the resulting Xamarin.Essentials status.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Lanmerio.Common.Common
{
    public interface ILocationPermissionManager
    {
        Task<PermissionStatus> RequestBackgroundPermission();
    }
}
