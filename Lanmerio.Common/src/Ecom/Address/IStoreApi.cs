using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Ecom.Address.DTO;
using Lanmerio.Common.Ecom.DTO;
using Refit;

namespace Lanmerio.Common.Ecom.Address
{
    /// <summary>
    /// Regions, shops, the user's current shop and the receiving methods available at a point.
    /// Coordinates travel as lat and lon query parameters; without them the server lists every
    /// shop.
    /// </summary>
    public interface IStoreApi
    {
        [Get("/regions")]
        Task<RegionsResponse> Regions([Header("User-Agent")] string userAgent, CancellationToken cancellationToken = default);

        [Get("/shops")]
        Task<ShopsResponse> Shops(double? lat = null, double? lon = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Shops ordered by their distance from the point.
        /// </summary>
        [Get("/shops/geo")]
        Task<ShopsResponse> ShopsGeo(double? lat, double? lon, CancellationToken cancellationToken = default);

        [Get("/shops")]
        Task<ShopsResponse> Shops(float lat, float lon, CancellationToken cancellationToken = default);

        /// <summary>
        /// The shop chosen by the user, or the server's default when none is chosen.
        /// </summary>
        [Get("/shops/current")]
        Task<CurrentShopResponse> CurrentOrDefault([Header("Authorization")] string token80, CancellationToken cancellationToken = default);

        [Put("/shops/current")]
        Task<SetShopResponse> SetCurrentShop([Header("Authorization")] string token80, [Body] SetShopRequest request, CancellationToken cancellationToken = default);

        [Post("/receive-methods")]
        Task<ReceiveMethodsResponseDTO> GetReceiveMethods([Header("Authorization")] string token80, double? lat, double? lon, [Body] ReceiveMethodsRequestDTO body, CancellationToken cancellationToken = default);
    }
}
