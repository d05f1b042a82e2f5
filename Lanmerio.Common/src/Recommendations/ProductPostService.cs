/*
 * Posts a product record to the recommendations API from either a catalog Product or a
 * ProductOffer. Both overloads fill the same ProductPostRequest: the session comes from the device
 * Udid and the stock from the active store. The picture and page URLs are built from an image id
 * and the product code, category names are joined into one path, and basket parameters are added.
 * The API's Result is returned unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Common;
using Lanmerio.Common.Recommendations.API;
using Lanmerio.Common.Recommendations.API.Requests;
using CSharpFunctionalExtensions;
using Product = Lanmerio.Common.Ecom.ProducModels.Product;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Base.Errors.Domain;

namespace Lanmerio.Common.Recommendations
{
    internal class ProductPostService : IProductPostService
    {
        private readonly IProductPostApiService _apiService;
        private readonly IDeviceService _deviceService;
        private readonly IEcomContext _ecomContext;
        private readonly IEcomImageLinkProvider _ecomImageLinkProvider;

        public ProductPostService(IProductPostApiService apiService,
            IDeviceService deviceService,
            IEcomContext ecomContext,
            IEcomImageLinkProvider ecomImageLinkProvider)
        {
            _apiService = apiService;
            _deviceService = deviceService;
            _ecomContext = ecomContext;
            _ecomImageLinkProvider = ecomImageLinkProvider;
        }

        /// <summary>
        /// Maps a catalog Product. A missing title, description, brand, price or old price becomes
        /// an empty string or 0, and isAvailable is always sent as true.
        /// </summary>
        public async Task<Result<Unit, DomainError>> ProductPost(long gimaId, Product product, CancellationToken token)
        {
            // priceType falls back to "item" when the product has no Price or its unit type has no
            // member value. basketStep is sent as its ToString text.
            var basketParams = new Dictionary<string, string>
            {
                ["priceType"] = product.Price?.UnitType.GetEnumMemberValue() ?? "item",
                ["basketStep"] = product.BasketStep.ToString()
            };
            // The request carries exactly one category path. For example, category names Food,
            // Dairy, Milk give "Food/Dairy/Milk", and no categories give a single empty string.
            var categoryPaths = new List<string> { CreateCodesString(product.CategoryCodes) };
            // Prefers the main image id, then the first media entry, then an empty string. With an
            // empty string, pictureUrl below is just the fixed prefix.
            var imageId = product.Image?.Id.ToString() ?? (product.Media?.FirstOrDefault()
                                                              .ToString() ?? string.Empty);
            // Reads _ecomContext.ActiveStore.Id, so an active store must be set before posting. A
            // null product Code gives an empty url.
            var request = new ProductPostRequest
            {
                SessionId = _deviceService.Udid,
                Timestamp = DateTime.UtcNow,
                ProductId = gimaId,
                StockId = _ecomContext.ActiveStore.Id.ToString(),
                name = product.Title ?? "",
                price = product.Price?.Value ?? 0,
                pictureUrl = "https://www.lanmerio.ru/f/c/insecure/w:620/plain/https://www.lanmerio.ru/files/original/" +
                    $"{imageId}",
                url = product.Code == null ? "" : $"https://www.lanmerio.ru/product/{product.Code}/",
                isAvailable = true,
                categoryPaths = categoryPaths.ToArray(),
                description = product.Description?.Content ?? "",
                vendor = product.BrandName ?? "",
                oldPrice = product.OldPrice?.Value ?? 0,
                basketParams = basketParams,
            };

            // gimaId goes into the body as ProductId and also as the separate string argument to
            // the API service.
            return await _apiService.ProductPost(request, gimaId.ToString(), token);
        }

        /// <summary>
        /// Builds the same request as the Product overload, except that description and vendor are
        /// always empty, Price is cast to double, and a missing OldPrice is sent as 0.
        /// </summary>
        public async Task<Result<Unit, DomainError>> ProductPost(long gimaId, ProductOffer product, CancellationToken token)
        {
            var basketParams = new Dictionary<string, string>
            {
                ["priceType"] = product.UnitType.GetEnumMemberValue() ?? "item",
                ["basketStep"] = product.BasketStep.ToString()
            };
            var categoryPaths = new List<string> { CreateCodesString(product.CategoryCodes) };
            var imageId = product.ImageId?.ToString() ?? string.Empty;
            var request = new ProductPostRequest
            {
                SessionId = _deviceService.Udid,
                Timestamp = DateTime.UtcNow,
                ProductId = gimaId,
                StockId = _ecomContext.ActiveStore.Id.ToString(),
                name = product.Name ?? "",
                price = (double)product.Price,
                pictureUrl = "https://www.lanmerio.ru/f/c/insecure/w:620/plain/https://www.lanmerio.ru/files/original/" +
                            $"{imageId}",
                url = product.Code == null ? "" : $"https://www.lanmerio.ru/product/{product.Code}/",
                isAvailable = true,
                categoryPaths = categoryPaths.ToArray(),
                description = "",
                vendor = "",
                oldPrice = (double)(product.OldPrice ?? 0),
                basketParams = basketParams,
            };

            return await _apiService.ProductPost(request, gimaId.ToString(), token);
        }

        /// <summary>
        /// Joins category names with "/" between them and none after the last. Null input gives an
        /// empty string, and a null Name adds nothing, so names A, null, C give "A//C".
        /// </summary>
        private string CreateCodesString(IEnumerable<CategoryCodeDto> categoryCodeDtos)
        {
            var result = string.Empty;
            var codes = categoryCodeDtos?.ToList() ?? new List<CategoryCodeDto>();

            for (var i = 0; i < codes.Count; i++)
            {
                var code = codes[i];
                result += code.Name;

                if (i != codes.Count - 1)
                {
                    result += "/";
                }
            }

            return result;
        }
    }
}
