/*
 * Fetches product recommendations from a remote HTTP API and turns each reply into a Result of
 * RecommendationResponse or DomainError. Every public method hands a request delegate to the
 * shared Request pipeline. That pipeline runs the delegate under a policy from the injected policy
 * provider with a per-call timeout, then passes a transport success to ExtractFromResponse.
 * ExtractFromResponse maps HTTP error statuses, empty recommendation lists and unreadable bodies
 * to distinct domain errors, and copies any positive Cache-Control max-age onto the response.
 * Body-reading failures are also logged and reported to dev analytics.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Analytics.AppCenter;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Base.Errors.Service;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Logs;
using Lanmerio.Common.Networking;
using Lanmerio.Common.Recommendations.API.DTO;
using CSharpFunctionalExtensions;
using Newtonsoft.Json;

namespace Lanmerio.Common.Recommendations.API
{
    public sealed class RecommendationApiService : IRecommendationApiService
    {
        private readonly IRecommendationApi _api;
        private readonly ILogService _logService;
        private readonly IPolicyProvider _policyProvider;

        public RecommendationApiService(
            IRecommendationApi api,
            ILogService logService,
            IPolicyProvider policyProvider)
        {
            _api = api;
            _logService = logService;
            _policyProvider = policyProvider;
        }

        /// <summary>
        /// The personal, viewed, ordered, popular and search lookups use a 3-second timeout, while
        /// the product-list and category methods fall back to the 15-second default.
        /// </summary>
        public Task<Result<RecommendationResponse, DomainError>> Personal(string sessionId, string stockId, CancellationToken token = default)
            => Request(timeoutInSeconds: 3, requestFactory: ct => _api.PersonalRecommendations(sessionId, stockId, ct), token: token);

        public Task<Result<RecommendationResponse, DomainError>> PersonalViewed(string sessionId, string stockId, CancellationToken token = default)
            => Request(timeoutInSeconds: 3, requestFactory: ct => _api.PersonalViewed(sessionId, stockId, ct), token: token);

        public Task<Result<RecommendationResponse, DomainError>> PersonalOrdered(string sessionId, string stockId, CancellationToken token = default)
            => Request(timeoutInSeconds: 3, requestFactory: ct => _api.PersonalOrdered(sessionId, stockId, ct), token: token);

        /// <summary>
        /// No timeout is passed here, so the overload that fixes it at 15 seconds is used.
        /// </summary>
        public Task<Result<RecommendationResponse, DomainError>> Related(string sessionId, string stockId, string[] productIds, CancellationToken token = default)
            => Request(requestFactory: ct => _api.Related(sessionId, stockId, productIds, ct), token: token);

        public Task<Result<RecommendationResponse, DomainError>> Alternatives(string sessionId, string stockId, string[] productIds, CancellationToken token = default)
            => Request(requestFactory: ct => _api.Alternatives(sessionId, stockId, productIds, ct), token: token);

        public Task<Result<RecommendationResponse, DomainError>> Popular(string sessionId, string stockId, CancellationToken token = default)
            => Request(timeoutInSeconds: 3, requestFactory: ct => _api.Popular(sessionId, stockId, ct), token: token);

        public Task<Result<RecommendationResponse, DomainError>> Search(string sessionId, string stockId, string searchPhrase, CancellationToken token = default)
            => Request(timeoutInSeconds: 3, requestFactory: ct => _api.Search(sessionId, stockId, searchPhrase, ct), token: token);

        public Task<Result<RecommendationResponse, DomainError>> PopularInCategory(string sessionId, string stockId, string[] categoryIds, CancellationToken token = default)
            => Request(requestFactory: ct => _api.PopularInCategory(sessionId, stockId, categoryIds, ct), token: token);

        public Task<Result<RecommendationResponse, DomainError>> PopularInCategoryByPath(string sessionId, string stockId, string[] categoryPaths, CancellationToken token = default)
            => Request(requestFactory: ct => _api.PopularInCategoryByPath(sessionId, stockId, categoryPaths, ct), token: token);

        private Task<Result<RecommendationResponse, DomainError>> Request(
            Func<CancellationToken, Task<HttpResponseMessage>> requestFactory,
            CancellationToken token)
            => Request(15, requestFactory, token);

        /// <summary>
        /// The token given to requestFactory is the one the policy supplies rather than the
        /// caller's token, which lets the policy's timeout cancel the HTTP call.
        /// </summary>
        private async Task<Result<RecommendationResponse, DomainError>> Request(
            int timeoutInSeconds,
            Func<CancellationToken, Task<HttpResponseMessage>> requestFactory,
            CancellationToken token)
        {
            // Under Polly's optimistic timeout strategy, the limit takes effect only through that
            // token, so a request delegate that ignores ct runs past it. CatchErrors turns the
            // response task into a Result that holds either the response or a ServiceError.
            Result<HttpResponseMessage, ServiceError> apiResult = await _policyProvider.DefaultPolicy<HttpResponseMessage>(
                    timeoutInSeconds,
                    Polly.Timeout.TimeoutStrategy.Optimistic)
                .ExecuteAsync(
                    ct => requestFactory(ct).CatchErrors(),
                    token)
                .ConfigureAwait(false);
            // A transport success can still carry a non-2xx status, which ExtractFromResponse
            // checks.
            if (apiResult.IsSuccess)
            {
                return await ExtractFromResponse(apiResult.Value).ConfigureAwait(false);
            }
            else
            {
                // A ServiceError is converted to the domain error type without any body being
                // read.
                return Result.Failure<RecommendationResponse, DomainError>(apiResult.Error.ToBaseDomainError());
            }
        }

        private async Task<Result<RecommendationResponse, DomainError>> ExtractFromResponse(HttpResponseMessage response)
        {
            // A non-2xx reply becomes UnknownError. Its message is the body text, or the status
            // name when the body is blank, so a 404 with an empty body yields the message
            // NotFound.
            if (!response.IsSuccessStatusCode)
            {
                HttpStatusCode statusCode = response.StatusCode;
                string message = await response.GetContentAsyncSafe().ConfigureAwait(false);
                return Result.Failure<RecommendationResponse, DomainError>(
                    new UnknownError { Message = string.IsNullOrWhiteSpace(message) ? statusCode.ToString() : message });
            }

            try
            {
                string contentString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // Any exception while reading or parsing the body is handled by the catch block
                // below and returned as UnknownError.
                var result = JsonConvert.DeserializeObject<RecommendationResponse>(contentString);

                // A missing or empty recommendations array is reported as NoDataError, so a
                // success always carries at least one item.
                if (result.Recommendations == null || result.Recommendations.Length == 0)
                {
                    return Result.Failure<RecommendationResponse, DomainError>(new NoDataError { Message = "No recommendations available" });
                }

                // The max-age value overrides CacheTime only when it is positive. For example,
                // max-age=300 sets five minutes, while a missing header or max-age=0 leaves the
                // deserialized value untouched.
                var cacheAge = response.Headers.CacheControl?.MaxAge ?? TimeSpan.Zero;
                if (cacheAge > TimeSpan.Zero)
                {
                    result.CacheTime = cacheAge;
                }

                return Result.Success<RecommendationResponse, DomainError>(result);
            }
            catch (Exception ex)
            {
                // GetLeftPart with UriPartial.Path keeps the scheme, host and path but drops the
                // query string, so query parameters stay out of both the log entry and the
                // analytics report.
                string url = response.RequestMessage.RequestUri.GetLeftPart(UriPartial.Path);
                _logService.LogError(nameof(RecommendationApiService), $"Ошибка чтения запроса {url}: {ex}", LogType.ApiRequest, SystemType.RocketRetail);
                DevAnalytics.Report(
                    "Failed to extract recommendations",
                    ex,
                    new System.Collections.Generic.Dictionary<string, string> { { "url", url } }
                );
                // The full exception text, stack trace included, becomes the error message
                // returned to the caller.
                return Result.Failure<RecommendationResponse, DomainError>(
                    new UnknownError
                    {
                        Message = $"{ex}",
                    });
            }
        }
    }
}
