/*
 * Adapts the search API to domain results. Each call runs through the request executor, which
 * yields either a DTO or a service error; the DTO is then mapped with SearchMapper, and a service
 * error is turned into a domain error. Both calls send a fixed searching source of 0 and platform
 * "M".
 */
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Base.Errors.Service;
using Lanmerio.Common.Ecom.Search.DTO;
using Lanmerio.Common.Ecom.Search.Models;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Networking;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Ecom.Search.Infrastructure
{
    public class SearchProductsService
    {
        private readonly ISearchAPI _searchAPI;
        private readonly IRequestExecutor _requestExecutor;

        public SearchProductsService(ISearchAPI searchAPI, IRequestExecutor requestExecutor)
        {
            _searchAPI = searchAPI;
            _requestExecutor = requestExecutor;
        }

        public async Task<Result<SearchResult, DomainError>> ProductsBySearchQuery
            (string query, int storeId, bool? isAdult, SearchRequestDTO request)
        {
            // A successful response whose Items is null or empty becomes a NotFound error, so
            // callers get a failure instead of an empty result. No cancellation token from the
            // caller is passed in here.
            return (await _requestExecutor
                .Execute(t => 
                    _searchAPI.ProductsBySearchQuery(query, storeId, isAdult, request,
                        searchingSource: 0, platform: "M", cancellationToken: t))
                .ConfigureAwait(false))
                .Ensure<SearchResultDTO, ServiceError>(res => res.Items != null && res.Items.Count > 0,
                    new UnsuccessfulStatusCodeError(HttpStatusCode.NotFound))
                .Map(dto => SearchMapper.Map(dto), errService => errService.ToBaseDomainError());
        }

        public async Task<Result<SearchAutohintsResult, DomainError>> AutohintsBySearchQuery
            (string query, int storeId, CancellationToken cancellationToken = default)
        {
            // Unlike the product search, an empty autohint response is not treated as an error,
            // and the caller's cancellation token is handed to the executor.
            return (await _requestExecutor
                .Execute(t => 
                    _searchAPI.AutohintsBySearchQuery(query, storeId, searchingSource: 0, platform: "M", cancellationToken: t),
                    cancellationToken)
                .ConfigureAwait(false))
                .Map(dto => SearchMapper.Map(dto), errService => errService.ToBaseDomainError());
        }
    }
}
