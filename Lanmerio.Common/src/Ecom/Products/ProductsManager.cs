/*
 * Loads product lists, product details and filters through IProductsRepository for the store in
 * IEcomContext.ActiveStore. That store must be set before any call, because every method reads its
 * Id. The five list methods share one shape: call the repository, pass a failure's error through,
 * return default when the success value has null Items, and otherwise wrap the value in a success.
 * The two GetProductsByCategoryAsync overloads differ in how filters travel: one passes a string
 * list beside the query, the other merges a dictionary into a ProductRequestDto.
 */
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.ProducModels.Filters;
using Lanmerio.Common.Extensions;
using CSharpFunctionalExtensions;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Lanmerio.Common.Ecom.Products
{
    public class ProductsManager : IProductsManager
    {
        public ProductsManager(
            IProductsRepository productsRepository,
            IEcomContext ecomContext)
        {
            _productsRepository = productsRepository;
            _ecomContext = ecomContext;
        }

        private readonly IProductsRepository _productsRepository;
        private readonly IEcomContext _ecomContext;

        public async Task<Result<ProductResult, DomainError>> GetProductsByCategoryAsync(string categoryCode,
            int offset,
            ProductSortType orderType,
            bool isAdult = true,
            List<string> filters = null,
            int perPage = 25)
        {
            // isAdult is passed through ToNullIfTrue, and the filter list is passed as given, null
            // included.
            var response = await _productsRepository.GetAllProductsByCategoryAsync(categoryCode, _ecomContext.ActiveStore.Id, offset, orderType?.Field, orderType?.Direction, isAdult.ToNullIfTrue(), filters: filters, perPage: perPage);
            if (response.IsFailure)
            {
                return Result.Failure<ProductResult, DomainError>(response.Error);
            }

            var productResult = response.Value;

            if (productResult.Items == null)
            {
                // When Items is null, the default of the Result type is returned rather than a
                // success result; every list method below handles this case the same way.
                return default;
            }

            return Result.Success<ProductResult, DomainError>(productResult);
        }

        public async Task<Result<ProductResult, DomainError>> GetProductsByCategoryAsync(string categoryCode,
            int offset,
            ProductSortType orderType,
            bool isAdult = true,
            IReadOnlyDictionary<string, object> filters = null,
            int perPage = 25)
        {
            // Entries of filters are added to a new dictionary, and only that dictionary receives
            // the keys set below.
            var newFilters = new Dictionary<string, object>();

            if (filters != null)
            {
                newFilters.AddCollection(filters);
            }

            // is_adult is sent only when adult products are excluded; with isAdult true the key is
            // absent.
            if (!isAdult)
            {
                newFilters["is_adult"] = false;

            }
            // This is set after the copy, so a "category" key in filters is replaced by
            // categoryCode.
            newFilters["category"] = categoryCode;

            var response = await _productsRepository.GetAllProductsByCategoryAsync(_ecomContext.ActiveStore.Id, offset, orderType?.Field, orderType?.Direction, new ProductRequestDto(newFilters), perPage: perPage);
            if (response.IsFailure)
            {
                return Result.Failure<ProductResult, DomainError>(response.Error);
            }

            var productResult = response.Value;

            if (productResult.Items == null)
            {
                return default;
            }

            return Result.Success<ProductResult, DomainError>(productResult);
        }

        public async Task<Result<ProductResult, DomainError>> GetProductsByBrandAsync(string brandCode,
            int offset,
            ProductSortType orderType,
            List<string> filters,
            bool isAdult = true,
            int perPage = 25)
        {
            // filters must not be null because its Count is read; an empty list is sent as null.
            var response = await _productsRepository.GetAllProductsByBrandAsync(brandCode, _ecomContext.ActiveStore.Id, offset, orderType?.Field, orderType?.Direction, filters.Count > 0 ? filters : null, isAdult.ToNullIfTrue(), perPage: perPage);

            if (response.IsFailure)
            {
                return Result.Failure<ProductResult, DomainError>(response.Error);
            }

            var productResult = response.Value;

            if (productResult.Items == null)
            {
                return default;
            }

            return Result.Success<ProductResult, DomainError>(productResult);
        }

        public async Task<Result<ProductResult, DomainError>> GetProductsByCategoryAndBrandAsync(string categoryCode,
            string brandCode,
            int offset,
            ProductSortType orderType,
            bool isAdult = true,
            IReadOnlyDictionary<string, object> filters = null,
            int perPage = 25)
        {
            // The dictionary is built as in the dictionary overload of GetProductsByCategoryAsync,
            // plus a "brand" key. Both keys replace caller entries of the same name, and the
            // request goes through GetAllProductsByCategoryAsync.
            var newFilters = new Dictionary<string, object>();

            if(filters != null)
            {
                newFilters.AddCollection(filters);
            }

            if (!isAdult)
            {
                newFilters["is_adult"] = false;

            }

            newFilters["category"] = categoryCode;
            newFilters["brand"] = brandCode;

            var response = await _productsRepository.GetAllProductsByCategoryAsync(_ecomContext.ActiveStore.Id, offset, orderType?.Field, orderType?.Direction, new ProductRequestDto(newFilters), perPage: perPage);
            if (response.IsFailure)
            {
                return Result.Failure<ProductResult, DomainError>(response.Error);
            }

            var productResult = response.Value;

            if (productResult.Items == null)
            {
                return default;
            }

            return Result.Success<ProductResult, DomainError>(productResult);
        }

        public async Task<Result<ProductResult, DomainError>> GetProductsSuperPricesAsync(int offset,
            ProductSortType orderType,
            List<string> filters,
            bool isAdult = true,
            int perPage = 25)
        {
            // As in GetProductsByBrandAsync, filters must be non-null and an empty list becomes
            // null.
            var response = await _productsRepository.GetProductsPromoOnlyAsync(_ecomContext.ActiveStore.Id, offset, orderType?.Field, orderType?.Direction, filters.Count > 0 ? filters : null, isAdult.ToNullIfTrue(), perPage: perPage);
            if (response.IsFailure)
            {
                return Result.Failure<ProductResult, DomainError>(response.Error);
            }

            var productResult = response.Value;

            if (productResult.Items == null)
            {
                return default;
            }

            return Result.Success<ProductResult, DomainError>(productResult);
        }

        /// <summary>
        /// Unlike the other list methods, isAdult has no default here and must always be passed.
        /// </summary>
        public async Task<Result<ProductResult, DomainError>> GetProductsByCashbackAvailableAsync(
            int offset,
            ProductSortType orderType,
            List<string> filters,
            bool isAdult,
            int perPage = 25)
        {
            // Here filters goes to the repository as given, so an empty list is not turned into
            // null.
            var response = await _productsRepository.GetProductsWithCashbackAsync(_ecomContext.ActiveStore.Id, offset, orderType?.Field, orderType?.Direction, filters, isAdult.ToNullIfTrue(), perPage: perPage);

            if (response.IsFailure)
            {
                return Result.Failure<ProductResult, DomainError>(response.Error);
            }

            var productResult = response.Value;

            if (productResult.Items == null)
            {
                return default;
            }

            return Result.Success<ProductResult, DomainError>(productResult);
        }

        public Task<Result<Product, DomainError>> GetProductDetailAsync(string productCode)
        {
            // The repository's result is returned directly, with null and "online" passed as its
            // third and fourth arguments, so no Items check applies.
            return _productsRepository.GetProductDetailAsync(productCode, _ecomContext.ActiveStore.Id, null, "online");
        }

        public Task<Result<ProductFilterResult, DomainError>> GetFiltersAsync(string categoryCode, FilterRequestDto request = null, CancellationToken cancellationToken = default)
        {
            // The request and cancellation token are passed through unchanged, with only the
            // active store id added.
            return _productsRepository.GetFiltersAsync(categoryCode, _ecomContext.ActiveStore.Id, request, cancellationToken);
        }
    }
}
