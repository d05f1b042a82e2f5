/*
 * The recommendation lookups as typed results. Each returns a RecommendationResponse or a
 * DomainError instead of a raw HTTP response. Every lookup takes a session id and a stock id, plus
 * product ids, category ids, category paths or a search phrase where the lookup needs one. Callers
 * branch on the Result and never read status codes themselves.
 */
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Recommendations.API.DTO;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Recommendations.API
{
    public interface IRecommendationApiService
    {
        /// <summary>
        /// Every token defaults to none, so each lookup can be called without one.
        /// </summary>
        Task<Result<RecommendationResponse, DomainError>> Personal(string sessionId, string stockId, CancellationToken token = default);
        Task<Result<RecommendationResponse, DomainError>> PersonalViewed(string sessionId, string stockId, CancellationToken token = default);
        Task<Result<RecommendationResponse, DomainError>> PersonalOrdered(string sessionId, string stockId, CancellationToken token = default);
        Task<Result<RecommendationResponse, DomainError>> Related(string sessionId, string stockId, string[] productIds, CancellationToken token = default);
        Task<Result<RecommendationResponse, DomainError>> Alternatives(string sessionId, string stockId, string[] productIds, CancellationToken token = default);
        Task<Result<RecommendationResponse, DomainError>> Popular(string sessionId, string stockId, CancellationToken token = default);
        Task<Result<RecommendationResponse, DomainError>> Search(string sessionId, string stockId, string searchPhrase, CancellationToken token = default);
        Task<Result<RecommendationResponse, DomainError>> PopularInCategory(string sessionId, string stockId, string[] categoryIds, CancellationToken token = default);
        Task<Result<RecommendationResponse, DomainError>> PopularInCategoryByPath(string sessionId, string stockId, string[] categoryPaths, CancellationToken token = default);
    }
}
