using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Ecom.DTO;
using Refit;

namespace Lanmerio.Common.Ecom.Address
{
    /// <summary>
    /// The delivery addresses saved for the user; the L80 token is sent as the Authorization header.
    /// </summary>
    public interface IAddressApi
    {
        [Get("/addresses")]
        Task<AddressesResponse> Addresses([Header("Authorization")] string token80, CancellationToken cancellationToken = default);

        [Put("/addresses")]
        Task<SetAddressResponse> UpdateAddress([Header("Authorization")] string token80, [Body] SetAddressRequest request, CancellationToken cancellationToken = default);
    }
}
