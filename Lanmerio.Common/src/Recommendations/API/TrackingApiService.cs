/*
 * Sends tracking events to a remote HTTP API and reduces each reply to a Result of Unit or
 * DomainError. The events cover product views, cart additions, orders, category views, searches,
 * batch uploads and recommendation interactions. Every public method wraps its API call in a
 * delegate and hands it to Run. Run executes the delegate under a fixed 15-second Polly timeout
 * and passes the outcome to HandleResponse. The body is read only when the status is unsuccessful,
 * to build the error message, so successful replies carry no data back.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Base.Errors.Service;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Recommendations.API.DTO;
using Lanmerio.Common.Recommendations.API.Requests;
using CSharpFunctionalExtensions;
using Polly;

namespace Lanmerio.Common.Recommendations.API
{
    public class TrackingApiService : ITrackingApiService
    {
        private readonly ITrackingApi _api;

        public TrackingApiService(ITrackingApi api)
        {
            _api = api;
        }

        public Task<Result<Unit, DomainError>> ViewProduct(ProductTrackingRequest request, CancellationToken token)
            => Run(ct => _api.ViewProduct(request, ct), token);

        public Task<Result<Unit, DomainError>> AddToCart(ProductTrackingRequest request, CancellationToken token)
            => Run(ct => _api.AddToCart(request, ct), token);

        public Task<Result<Unit, DomainError>> Order(OrderTrackingRequest request, CancellationToken token)
            => Run(ct => _api.Order(request, ct), token);

        public Task<Result<Unit, DomainError>> ViewCategory(CategoryViewTrackingRequest request, CancellationToken token)
            => Run(ct => _api.ViewCategory(request, ct), token);

        public Task<Result<Unit, DomainError>> ViewCategoryByPath(CategoryViewByPathTrackingRequest request, CancellationToken token)
            => Run(ct => _api.ViewCategoryByPath(request, ct), token);

        public Task<Result<Unit, DomainError>> Search(SearchTrackingRequest request, CancellationToken token)
            => Run(ct => _api.Search(request, ct), token);

        public Task<Result<Unit, DomainError>> BatchUpload(IList<BatchItemRequest> request, CancellationToken token)
            => Run(ct => _api.BatchUpload(request, ct), token);

        public Task<Result<Unit, DomainError>> RecommendationTap(RecomItemInteractionRequest request, CancellationToken token = default)
        => Run(ct => _api.RecommendationTap(request, ct), token);

        public Task<Result<Unit, DomainError>> RecommendationAddedToBasket(RecomItemInteractionRequest request, CancellationToken token = default)
            => Run(ct => _api.RecommendationAddedToBasket(request, ct), token);

        public Task<Result<Unit, DomainError>> RecommendationBlockViewed(RecomBlockViewedRequest request, CancellationToken token = default)
            => Run(ct => _api.RecommendationBlockViewed(request, ct), token);

        /// <summary>
        /// No injected policy is used here, unlike the recommendation service. TimeoutAsync uses
        /// Polly's default optimistic strategy, so the 15-second limit works only if the API call
        /// honours ct.
        /// </summary>
        private static async Task<Result<Unit, DomainError>> Run(
            Func<CancellationToken, Task<HttpResponseMessage>> factory,
            CancellationToken token)
        {
            Result<HttpResponseMessage, ServiceError> apiResult = await Policy.TimeoutAsync(15)
                .ExecuteAsync(
                    ct => factory(ct).CatchErrors(),
                    token)
                .ConfigureAwait(false);

            return await HandleResponse(apiResult).ConfigureAwait(false);
        }

        /// <summary>
        /// There are three outcomes: a 2xx reply yields Unit.Default, a non-2xx reply yields
        /// UnknownError, and a ServiceError is mapped to its domain error.
        /// </summary>
        private static async Task<Result<Unit, DomainError>> HandleResponse(Result<HttpResponseMessage, ServiceError> apiResult)
        {
            if (apiResult.IsSuccess)
            {
                HttpResponseMessage response = apiResult.Value;
                HttpStatusCode statusCode = response.StatusCode;
                if (response.IsSuccessStatusCode)
                {
                    return Result.Success<Unit, DomainError>(Unit.Default);
                }
                else
                {
                    // Only a null body falls back to the status name. An empty body string is kept
                    // as the message, unlike the blank check in the recommendation service.
                    string message = await response.GetContentAsyncSafe().ConfigureAwait(false);
                    return Result.Failure<Unit, DomainError>(
                        new UnknownError { Message = message ?? statusCode.ToString() });
                }
            }
            else
            {
                // In this branch apiResult is a failure, so only the error mapping applies,
                // turning the ServiceError into a DomainError.
                return apiResult.Map(
                    r => Unit.Default,
                    error => error.ToBaseDomainError());
            }
        }
    }
}
