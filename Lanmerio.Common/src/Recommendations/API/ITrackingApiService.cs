/*
 * Declares the calls that report shopper events to the tracking service: product and category
 * views, cart adds, orders, searches, batches and recommendation interactions. Every call
 * completes with a Result whose success carries only Unit, so a caller learns only whether the
 * call succeeded or which DomainError it failed with.
 */
using System.Collections.Generic;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Recommendations.API.Requests;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Recommendations.API
{
    public interface ITrackingApiService
    {
        Task<Result<Unit, DomainError>> ViewProduct(ProductTrackingRequest request, CancellationToken token);
        Task<Result<Unit, DomainError>> AddToCart(ProductTrackingRequest request, CancellationToken token);
        Task<Result<Unit, DomainError>> Order(OrderTrackingRequest request, CancellationToken token);
        Task<Result<Unit, DomainError>> ViewCategory(CategoryViewTrackingRequest request, CancellationToken token);
        Task<Result<Unit, DomainError>> ViewCategoryByPath(CategoryViewByPathTrackingRequest request, CancellationToken token);
        Task<Result<Unit, DomainError>> Search(SearchTrackingRequest request, CancellationToken token);
        /// <summary>
        /// Sends several events in one call; the whole list goes as one request.
        /// </summary>
        Task<Result<Unit, DomainError>> BatchUpload(IList<BatchItemRequest> request, CancellationToken token);
        /// <summary>
        /// Only the three recommendation calls give the token a default, so they can be called
        /// without one.
        /// </summary>
        Task<Result<Unit, DomainError>> RecommendationTap(RecomItemInteractionRequest request, CancellationToken token = default);
        Task<Result<Unit, DomainError>> RecommendationAddedToBasket(RecomItemInteractionRequest request, CancellationToken token = default);
        Task<Result<Unit, DomainError>> RecommendationBlockViewed(RecomBlockViewedRequest request, CancellationToken token = default);
    }
}
