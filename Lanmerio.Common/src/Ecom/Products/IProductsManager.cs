/*
 * Product queries for screens. Unlike IProductsRepository, they take no store id, and sorting is a
 * ProductSortType rather than field and direction strings. Each call returns a Result that holds
 * the data or a DomainError. Listings default to 25 items per page, and isAdult defaults to true.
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
    /// <summary>
    /// Product queries of the active store.
    /// </summary>
    public interface IProductsManager
    {
        /// <summary>
        /// This overload and the next differ only in the type of filters. A call that leaves
        /// filters out, or passes a plain null, matches both and does not compile; a typed filters
        /// argument is needed to choose one.
        /// </summary>
        Task<Result<ProductResult, DomainError>> GetProductsByCategoryAsync(string categoryCode, int offset,
            ProductSortType orderType, bool isAdult = true, List<string> filters = null, int perPage = 25);

        Task<Result<ProductResult, DomainError>> GetProductsByCategoryAsync(string categoryCode, int offset,
            ProductSortType orderType, bool isAdult = true, IReadOnlyDictionary<string, object> filters = null, int perPage = 25);

        Task<Result<ProductResult, DomainError>> GetProductsByBrandAsync(string brandCode, int offset,
            ProductSortType orderType, List<string> filters, bool isAdult = true, int perPage = 25);

        /// <summary>
        /// Takes a category and a brand together, with filters as a dictionary.
        /// </summary>
        Task<Result<ProductResult, DomainError>> GetProductsByCategoryAndBrandAsync(string categoryCode, string brandCode,
            int offset, ProductSortType orderType, bool isAdult = true, IReadOnlyDictionary<string, object> filters = null,
            int perPage = 25);

        Task<Result<ProductResult, DomainError>> GetProductsSuperPricesAsync(int offset, ProductSortType orderType,
            List<string> filters, bool isAdult = true, int perPage = 25);

        /// <summary>
        /// isAdult has no default here, unlike the other listings.
        /// </summary>
        Task<Result<ProductResult, DomainError>> GetProductsByCashbackAvailableAsync(int offset, ProductSortType orderType,
            List<string> filters, bool isAdult, int perPage = 25);

        Task<Result<Product, DomainError>> GetProductDetailAsync(string productCode);

        /// <summary>
        /// The only query here that accepts a cancellation token; the request may be null.
        /// </summary>
        Task<Result<ProductFilterResult, DomainError>> GetFiltersAsync(string categoryCode, FilterRequestDto request = null,
            CancellationToken cancellationToken = default);
    }
}
