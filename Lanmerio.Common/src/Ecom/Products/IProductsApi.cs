/*
 * Refit interface of the product endpoints. Parameters named in a route fill its placeholders, and
 * other simple parameters become query parameters. Lists marked CollectionFormat.Multi repeat
 * their key for each item, so filters a and b are sent as filters=a&filters=b.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Ecom.Reviews.DTO;
using Refit;

namespace Lanmerio.Common.Ecom.Products
{
    /// <summary>
    /// Product listings and details of a store. Listings are paged by offset and perPage, sorted by
    /// orderField and orderDirection, and filtered by filter codes, each its own filters query
    /// parameter.
    /// </summary>
    public interface IProductsApi
    {
        /// <summary>
        /// A null isAdult leaves the adult flag out of the query.
        /// </summary>
        [Get("/stores/{storeId}/categories/{categoryCode}/products")]
        Task<ProductResultDto> GetAllProductsByCategoryAsync(string categoryCode, int storeId, int offset, string orderField, string orderDirection, bool? isAdult, [Query(CollectionFormat.Multi)] List<string> filters, int perPage, CancellationToken cancellationToken = default);

        /// <summary>
        /// Category, filters and adult flag travel in the request body.
        /// </summary>
        [Post("/stores/{storeId}/products")]
        Task<ProductResultDto> GetAllProductsByCategoryAsync(int storeId, int offset, string orderField, string orderDirection, [Body] ProductRequestDto request, int perPage, CancellationToken cancellationToken = default);

        [Get("/stores/{storeId}/brands/{brandCode}/products")]
        Task<ProductResultDto> GetAllProductsByBrandAsync(string brandCode, int storeId, int offset, string orderField, string orderDirection, [Query(CollectionFormat.Multi)] List<string> filters, bool? isAdult, int perPage, CancellationToken cancellationToken = default);

        /// <summary>
        /// Found by productCode, or by gimaId when there is no code.
        /// </summary>
        [Get("/stores/{storeId}/product")]
        Task<ProductDto> GetProductDetailAsync(string productCode, int storeId, string gimaId, string channel, CancellationToken cancellationToken = default);

        /// <summary>
        /// The placeholder here is merchantId and takes a string; gimaIds repeats its key for each
        /// id.
        /// </summary>
        [Get("/stores/{merchantId}/products/by-gima")]
        Task<ProductDto[]> GetProductsByGimaIdAsync(string merchantId, [Query(CollectionFormat.Multi)] IEnumerable<string> gimaIds, CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes no cancellation token, so the call cannot be cancelled.
        /// </summary>
        [Get("/products/sort-types")]
        Task<ProductSortTypesDto> GetSortTypes();

        /// <summary>
        /// Offset is nullable here, and promoOnly is sent as an int.
        /// </summary>
        [Get("/stores/{storeId}/products/promo")]
        Task<ProductResultDto> GetProductsPromoOnlyAsync(int storeId, int? offset, string orderField, string orderDirection, [Query(CollectionFormat.Multi)] List<string> filters, bool? isAdult, int promoOnly, int perPage, CancellationToken cancellationToken = default);

        /// <summary>
        /// Sends both page and offset, and cashbackOnly as an int.
        /// </summary>
        [Get("/stores/{storeId}/products/cashback")]
        Task<ProductResultDto> GetProductsCashbackOnlyAsync(int storeId, int page, int offset, string orderField, string orderDirection, [Query(CollectionFormat.Multi)] List<string> filters, bool? isAdult, int cashbackOnly, int perPage, CancellationToken cancellationToken = default);

        [Post("/products/reviews")]
        Task<ReviewsResponseDto> GetProductReviewsAsync([Body] ReviewsRequestBodyDto data, CancellationToken cancellationToken = default);

        /// <summary>
        /// Category and store go in the route, and the filter request goes in the POST body.
        /// </summary>
        [Post("/stores/{storeId}/categories/{categoryCode}/filters")]
        Task<ProductFilterResponseDto> GetFiltersAsync(string categoryCode, int storeId, [Body] FilterRequestDto request, CancellationToken cancellationToken = default);
    }
}
