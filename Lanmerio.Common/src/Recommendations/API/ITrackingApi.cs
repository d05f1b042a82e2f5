/*
 * Refit interface that posts recommendation tracking events: one endpoint for each kind of event,
 * plus a batch endpoint. Every method returns the raw HttpResponseMessage, so the caller reads
 * success or failure from the status.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Recommendations.API.Requests;
using Refit;

namespace Lanmerio.Common.Recommendations.API
{
    /// <summary>
    /// Tracking events of the recommendation service; each request is posted as its JSON body.
    /// </summary>
    public interface ITrackingApi
    {
        [Post("/event/view")]
        Task<HttpResponseMessage> ViewProduct([Body] ProductTrackingRequest request, CancellationToken token = default);

        [Post("/event/cart")]
        Task<HttpResponseMessage> AddToCart([Body] ProductTrackingRequest request, CancellationToken token = default);

        [Post("/event/order")]
        Task<HttpResponseMessage> Order([Body] OrderTrackingRequest request, CancellationToken token = default);

        [Post("/event/category")]
        Task<HttpResponseMessage> ViewCategory([Body] CategoryViewTrackingRequest request, CancellationToken token = default);

        [Post("/event/category-path")]
        Task<HttpResponseMessage> ViewCategoryByPath([Body] CategoryViewByPathTrackingRequest request, CancellationToken token = default);

        [Post("/event/search")]
        Task<HttpResponseMessage> Search([Body] SearchTrackingRequest request, CancellationToken token = default);

        [Post("/event/batch")]
        Task<HttpResponseMessage> BatchUpload([Body] IList<BatchItemRequest> request, CancellationToken token = default);

        [Post("/event/recommendation/tap")]
        Task<HttpResponseMessage> RecommendationTap([Body] RecomItemInteractionRequest request, CancellationToken token = default);

        [Post("/event/recommendation/cart")]
        Task<HttpResponseMessage> RecommendationAddedToBasket([Body] RecomItemInteractionRequest request, CancellationToken token = default);

        [Post("/event/recommendation/view")]
        Task<HttpResponseMessage> RecommendationBlockViewed([Body] RecomBlockViewedRequest request, CancellationToken token = default);
    }
}
