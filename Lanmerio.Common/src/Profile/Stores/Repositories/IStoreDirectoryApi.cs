using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Refit;

namespace Lanmerio.Common.Profile.Stores.Repositories
{
    /// <summary>
    /// The directory of the chain's stores: searched by name or address, narrowed by region, store
    /// type and services (each its own services query parameter), nearest first when a point is
    /// given.
    /// </summary>
    public interface IStoreDirectoryApi
    {
        [Get("/stores")]
        Task<List<FullStoreDto>> Stores(string query, double? lat, double? lon, int? regionId, string type,
            [Query(CollectionFormat.Multi)] List<int> services, CancellationToken cancellationToken = default);

        [Get("/stores/{storeId}")]
        Task<FullStoreDto> Store(int storeId, CancellationToken cancellationToken = default);

        [Get("/stores/external/{externalId}")]
        Task<FullStoreDto> StoreByExternalId(int externalId, CancellationToken cancellationToken = default);

        [Get("/stores/services")]
        Task<List<FullStoreServiceDto>> Services(CancellationToken cancellationToken = default);
    }
}
