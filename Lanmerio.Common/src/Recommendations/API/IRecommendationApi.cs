/*
 * Refit interface for the recommendation lookups. Each method is a GET, and sessionId, stockId and
 * the other simple arguments become query parameters named after those arguments. The array
 * arguments are encoded in one of two ways, as noted on those methods.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Refit;

namespace Lanmerio.Common.Recommendations.API
{
    /// <summary>
    /// Recommendation lookups. Replies are read by RecommendationApiService, so they come back
    /// as raw responses; the partner credentials are added by RocketRetailRequestInterceptor.
    /// </summary>
    public interface IRecommendationApi
    {
        [Get("/recommendation/personal")]
        Task<HttpResponseMessage> PersonalRecommendations(string sessionId, string stockId, CancellationToken token = default);

        [Get("/recommendation/personal/viewed")]
        Task<HttpResponseMessage> PersonalViewed(string sessionId, string stockId, CancellationToken token = default);

        [Get("/recommendation/personal/ordered")]
        Task<HttpResponseMessage> PersonalOrdered(string sessionId, string stockId, CancellationToken token = default);

        [Get("/recommendation/related")]
        Task<HttpResponseMessage> Related(string sessionId, string stockId, [Query(CollectionFormat.Csv)] string[] productIds, CancellationToken token = default);

        [Get("/recommendation/alternatives")]
        Task<HttpResponseMessage> Alternatives(string sessionId, string stockId, [Query(CollectionFormat.Csv)] string[] productIds, CancellationToken token = default);

        [Get("/recommendation/popular")]
        Task<HttpResponseMessage> Popular(string sessionId, string stockId, CancellationToken token = default);

        [Get("/recommendation/popular/category")]
        Task<HttpResponseMessage> PopularInCategory(string sessionId, string stockId, [Query(CollectionFormat.Csv)] string[] categoryIds, CancellationToken token = default);

        [Get("/recommendation/popular/category-path")]
        Task<HttpResponseMessage> PopularInCategoryByPath(string sessionId, string stockId, [Query(CollectionFormat.Multi)] string[] categoryPaths, CancellationToken token = default);

        [Get("/recommendation/search")]
        Task<HttpResponseMessage> Search(string sessionId, string stockId, string searchPhrase, CancellationToken token = default);
    }
}
