using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Ecom.DTO;
using Refit;

namespace Lanmerio.Common.Ecom
{
    /// <summary>
    /// The user's cars for drive pickup; the L80 token is sent as the Authorization header.
    /// </summary>
    public interface ICarsApi
    {
        [Get("/cars")]
        Task<CarsResponse> Cars([Header("Authorization")] string token80, CancellationToken cancellationToken = default);

        /// <summary>
        /// Replaces the whole list with the one in the request.
        /// </summary>
        [Put("/cars")]
        Task<CarsResponse> UpdateCars([Header("Authorization")] string token80, [Body] SetCarsRequest request, CancellationToken cancellationToken = default);
    }
}
