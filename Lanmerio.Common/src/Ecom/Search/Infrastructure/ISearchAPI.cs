using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Ecom.Search.DTO;
using Refit;

namespace Lanmerio.Common.Ecom.Search.Infrastructure
{
    /// <summary>
    /// Product search of a store and the hints shown while a query is typed. searchingSource and
    /// platform tell the server where the search came from.
    /// </summary>
    public interface ISearchAPI
    {
        [Post("/stores/{storeId}/search")]
        Task<SearchResultDTO> ProductsBySearchQuery(string query, int storeId, bool? isAdult, [Body] SearchRequestDTO request,
            int searchingSource, string platform, CancellationToken cancellationToken = default);

        [Get("/stores/{storeId}/search/autohints")]
        Task<SearchAutohintsResultDTO> AutohintsBySearchQuery(string query, int storeId, int searchingSource, string platform,
            CancellationToken cancellationToken = default);
    }
}
