/*
 * Wraps one recommendation call as a closure over its store id and arguments, so a block can hold
 * what to ask for and run it later against any IRecommendationApiService. Each static factory
 * binds one API method, and Request only adds the session and token. StockId is also kept outside
 * the closure so that RecommendationService can read the returned products from the same store.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Recommendations.API;
using Lanmerio.Common.Recommendations.API.DTO;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Recommendations.Models
{
    /// <summary>
    /// Which recommendation lookup to run, for which store.
    /// </summary>
    public class RecommendationAlgorithm
    {
        private readonly Func<IRecommendationApiService, string, CancellationToken, Task<Result<RecommendationResponse, DomainError>>> _request;

        /// <summary>
        /// Protected, so outside code gets instances only from the factories below or from a
        /// subclass.
        /// </summary>
        protected RecommendationAlgorithm(string stockId,
            Func<IRecommendationApiService, string, CancellationToken, Task<Result<RecommendationResponse, DomainError>>> request)
        {
            StockId = stockId;
            _request = request;
        }

        public string StockId { get; }

        public Task<Result<RecommendationResponse, DomainError>> Request(IRecommendationApiService api, string sessionId, CancellationToken token = default) =>
            _request(api, sessionId, token);

        public static RecommendationAlgorithm Personal(string stockId) =>
            new RecommendationAlgorithm(stockId, (api, session, ct) => api.Personal(session, stockId, ct));

        public static RecommendationAlgorithm PersonalViewed(string stockId) =>
            new RecommendationAlgorithm(stockId, (api, session, ct) => api.PersonalViewed(session, stockId, ct));

        public static RecommendationAlgorithm PersonalOrdered(string stockId) =>
            new RecommendationAlgorithm(stockId, (api, session, ct) => api.PersonalOrdered(session, stockId, ct));

        /// <summary>
        /// The gimaIds array is captured by reference, so changes made to it before Request runs
        /// reach the call.
        /// </summary>
        public static RecommendationAlgorithm Related(string stockId, string[] gimaIds) =>
            new RecommendationAlgorithm(stockId, (api, session, ct) => api.Related(session, stockId, gimaIds, ct));

        public static RecommendationAlgorithm Search(string stockId, string searchPhrase) =>
            new RecommendationAlgorithm(stockId, (api, session, ct) => api.Search(session, stockId, searchPhrase, ct));
    }
}
