/*
 * Runs the algorithm's API call, turns the returned numeric ids into strings and passes them with
 * the algorithm's StockId to the products repository. A failure from either call is passed through
 * unchanged. The products that come back are reordered to the service's ranking.
 */
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Recommendations.API;
using Lanmerio.Common.Recommendations.Models;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Recommendations
{
    /// <summary>
    /// Asks the recommendation service for gima ids (the device's id is the session), then reads
    /// those products for the store. Products the store does not have are left out.
    /// </summary>
    public class RecommendationService : IRecommendationService
    {
        private readonly IRecommendationApiService _api;
        private readonly IProductsRepository _productsRepository;
        private readonly IDeviceService _deviceService;

        public RecommendationService(IRecommendationApiService api, IProductsRepository productsRepository, IDeviceService deviceService)
        {
            _api = api;
            _productsRepository = productsRepository;
            _deviceService = deviceService;
        }

        public async Task<Result<Product[], DomainError>> Get(RecommendationAlgorithm algorithm)
        {
            var response = await algorithm.Request(_api, _deviceService.Udid);
            if (response.IsFailure)
            {
                return Result.Failure<Product[], DomainError>(response.Error);
            }

            // A null id array counts as empty, and an empty one returns an empty product array at
            // once, without calling the repository.
            var gimaIds = (response.Value.Recommendations ?? new long[0]).Select(id => id.ToString()).ToList();
            if (gimaIds.Count == 0)
            {
                return Result.Success<Product[], DomainError>(new Product[0]);
            }

            var products = await _productsRepository.GetProductsByGimaIdAsync(algorithm.StockId, gimaIds);
            // Sorts by each product's position in the ranked list. For recommendations [30, 10,
            // 20] the products come back as 30, 10, 20, whatever order the repository used. A
            // product whose GimaId is not in the list gets index -1 and sorts first.
            return products.IsFailure
                ? products
                : Result.Success<Product[], DomainError>(products.Value.OrderBy(p => gimaIds.IndexOf(p.GimaId)).ToArray());
        }
    }
}
