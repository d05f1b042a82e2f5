using System.Threading.Tasks;

namespace Lanmerio.Common.Common.Location
{
    public interface ILocationService
    {
        /// <summary>
        /// The last known device position, or null when there is none.
        /// </summary>
        Task<Xamarin.Essentials.Location> GetGeoPosition();
    }
}
