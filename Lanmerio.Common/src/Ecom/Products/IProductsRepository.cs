/*
 * Product data access. Each listing takes the store id, the sort field and direction strings, and
 * filters as the API expects them, and returns domain models or a DomainError. isAdult defaults to
 * null here, which leaves the flag to the server.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.ProducModels.Filters;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Ecom.Products
{
    public interface IProductsRepository
    {
        /// <summary>
        /// filters comes before isAdult here, the reverse of the first category overload.
        /// </summary>
        Task<Result<ProductResult, DomainError>> GetAllProductsByBrandAsync(string brandCode, int storeId, int offset,
            string orderField, string orderDirection, List<string> filters, bool? isAdult = null, int perPage = 25);

        /// <summary>
        /// The two category overloads match the API's GET form, with filters in the query, and its
        /// POST form, with them in the request body.
        /// </summary>
        Task<Result<ProductResult, DomainError>> GetAllProductsByCategoryAsync(string categoryCode, int storeId, int offset,
            string orderField, string orderDirection, bool? isAdult = null, List<string> filters = null, int perPage = 25);

        Task<Result<ProductResult, DomainError>> GetAllProductsByCategoryAsync(int storeId, int offset, string orderField,
            string orderDirection, ProductRequestDto request = null, int perPage = 25);

        Task<Result<ProductResult, DomainError>> GetProductsPromoOnlyAsync(int storeId, int offset, string orderField,
            string orderDirection, List<string> filters, bool? isAdult = null, int perPage = 25);

        Task<Result<ProductResult, DomainError>> GetProductsWithCashbackAsync(int storeId, int offset, string orderField,
            string orderDirection, List<string> filters, bool? isAdult = null, int perPage = 25);

        /// <summary>
        /// gimaId finds the product when there is no code, and the channel defaults to "online".
        /// </summary>
        Task<Result<Product, DomainError>> GetProductDetailAsync(string productCode, int storeId, string gimaId = null, string channel = "online");

        /// <summary>
        /// The store id is a string here, as the API's merchantId route value.
        /// </summary>
        Task<Result<Product[], DomainError>> GetProductsByGimaIdAsync(string storeId, IEnumerable<string> gimaIds);

        Task<Result<ProductSortTypes, DomainError>> GetSortTypes();

        Task<Result<List<Reviews.Model.Review>, DomainError>> GetProductReviewsAsync(string productCode, string gimaId);

        /// <summary>
        /// Category and store go in the route, and a null request is allowed.
        /// </summary>
        Task<Result<ProductFilterResult, DomainError>> GetFiltersAsync(string categoryCode, int storeId,
            FilterRequestDto request = null, CancellationToken cancellationToken = default);
    }
}
