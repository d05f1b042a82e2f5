/*
 * Fetches promotions and extra promotions for a region, each request bounded by a 15-second Polly
 * timeout and signed with a device key from the authorizer. For regular promotions, each one whose
 * deeplink points to a product is looked up through the products repository in the active store,
 * so its GimaId is filled in before the DTOs are mapped to models. Service errors are converted to
 * domain errors at the end, and a failed device-key lookup ends the request early with that error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Akavache;
using AsyncAwaitBestPractices;
using Lanmerio.Common.AdminTool.DTO;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Base.Errors.Service;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Networking;
using CSharpFunctionalExtensions;
using Polly;
using Polly.Wrap;
using Refit;
using UnauthorizedError = Lanmerio.Common.Base.Errors.Domain.UnauthorizedError;
using System.Net.Http;
using Lanmerio.Common.Extensions;
using Newtonsoft.Json.Linq;
using Lanmerio.Common.Ecom.Products;

namespace Lanmerio.Common.AdminTool
{
    public class PromotionRepository : IPromotionRepository
    {
        private readonly IPromotionsApi _api;
        private readonly IAdminToolAuthorizer _authorizer;
        private readonly IProductsRepository _productsRepository;
        /// <summary>
        /// Supplies the active store whose Id is used for the product lookups in Promotions.
        /// </summary>
        private readonly IEcomContext _ecomContext;
        /// <summary>
        /// Supplies the build number and OS version sent with each promotions request.
        /// </summary>
        private readonly IDeviceService _deviceService;

        public PromotionRepository(
            IPromotionsApi api,
            IAdminToolAuthorizer authorizer,
            IProductsRepository productsRepository,
            IEcomContext ecomContext,
            IDeviceService deviceService)
        {
            _api = api;
            _authorizer = authorizer;
            _productsRepository = productsRepository;
            _ecomContext = ecomContext;
            _deviceService = deviceService;
        }

        public async Task<Result<List<Promotion>, DomainError>> Promotions(string regionFiasId, string storeId, List<string> segments)
        {
            // Policy.TimeoutAsync(15) is a 15-second timeout; Polly passes its own token as ctx,
            // so with the outer CancellationToken.None only the timeout can cancel the request.
            var serviceResult = await Policy
                .TimeoutAsync(15)
                .ExecuteAsync(ctx => RequestPromotions(regionFiasId, storeId, segments, ctx), CancellationToken.None)
                .ConfigureAwait(false);

            // Enrichment runs only on success and changes the DTOs in place, so it must happen
            // before the Map below turns them into models; lookups are awaited one at a time, one
            // product request per product promotion.
            if (serviceResult.IsSuccess)
            foreach (PromotionDto promotion in serviceResult.Value.Where(x => x.Deeplink == Deeplinks.DeeplinkType.Product))
            {
                // A null DeeplinkId is sent as an empty string; a failed lookup leaves GimaId as
                // the DTO had it, and a null GimaId on the product becomes an empty string.
                var result = await _productsRepository.GetProductDetailAsync(promotion.DeeplinkId ?? "", _ecomContext.ActiveStore.Id);
                
                if (result.IsSuccess)
                    promotion.GimaId = result.Value.GimaId ?? "";
            }
            return serviceResult.Map(dto => dto.Select(PromotionMapper.ToModel).ToList(), err => err.ToBaseDomainError());
        }

         public async Task<Result<List<ExtraPromotion>, DomainError>> ExtraPromotions(string regionFiasId)
        {
            var serviceResult = await Policy
                .TimeoutAsync(15)
                .ExecuteAsync(ctx => RequestExtraPromotions(regionFiasId, ctx), CancellationToken.None)
                .ConfigureAwait(false);

            return serviceResult.Map(dto => dto.Select(PromotionMapper.ToModel).ToList(), err => err.ToBaseDomainError());
        }
        
        private async Task<Result<List<PromotionDto>, ServiceError>> RequestPromotions(string regionFiasId, string storeId, IEnumerable<string> segments,
            CancellationToken t)
        {
            // The key is requested with the timeout's token, so a slow key lookup also counts
            // against the 15 seconds.
            var udid = await _authorizer.UdidKey(t).ConfigureAwait(false);
            if (udid.IsFailure)
            {
                return Result.Failure<List<PromotionDto>, ServiceError>(udid.Error);
            }

            return await _api.Promotions(udid.Value, regionFiasId, storeId, segments, _deviceService.BuildNumberAndOSVersion, t)
                .CatchErrors().ConfigureAwait(false);
        }

        private async Task<Result<List<ExtraPromotionDto>, ServiceError>> RequestExtraPromotions(string regionFiasId, CancellationToken t)
        {
            var udid = await _authorizer.UdidKey(t).ConfigureAwait(false);
            if (udid.IsFailure)
            {
                return Result.Failure<List<ExtraPromotionDto>, ServiceError>(udid.Error);
            }

            return await _api.ExtraPromotions(udid.Value, regionFiasId, t)
                .CatchErrors().ConfigureAwait(false);
        }
    }
}
