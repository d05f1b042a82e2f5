/*
 * Sends one product feed record to the product post endpoint and folds every outcome into a
 * Result<Unit, DomainError>. The partner key is read from the admin context on each call, not
 * cached. The API call runs inside a Polly timeout policy. Transport errors that CatchErrors turns
 * into a ServiceError are mapped to a domain error.
 */
using System.Net.Http;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Base.Errors.Service;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Recommendations.API.Requests;
using CSharpFunctionalExtensions;
using Polly;

namespace Lanmerio.Common.Recommendations.API
{
    /// <summary>
    /// Posts feed records with the partner key of the current app config, under the same 15 second
    /// timeout as the tracking calls; a non-2xx reply becomes UnknownError with the body as text.
    /// </summary>
    public class ProductPostApiService : IProductPostApiService
    {
        private readonly IProductPostApi _api;
        private readonly IAdminContext _adminContext;

        public ProductPostApiService(IProductPostApi api, IAdminContext adminContext)
        {
            _api = api;
            _adminContext = adminContext;
        }

        public async Task<Result<Unit, DomainError>> ProductPost(ProductPostRequest request, string gimaId, CancellationToken token)
        {
            // Falls back to an empty key when there is no app config, no RocketRetail section or
            // no key, so a missing setting never throws here.
            var apiKey = _adminContext.AppConfigIsNotNull ? _adminContext.AppConfig.RocketRetail?.ApiKey ?? string.Empty : string.Empty;
            // The policy passes its own token to the call, linked to the caller's token, and
            // cancels it when the timeout runs out.
            Result<HttpResponseMessage, ServiceError> apiResult = await Policy.TimeoutAsync(15)
                .ExecuteAsync(ct => _api.ProductPost(request, apiKey, gimaId, ct).CatchErrors(), token)
                .ConfigureAwait(false);

            if (apiResult.IsFailure)
            {
                return Result.Failure<Unit, DomainError>(apiResult.Error.ToBaseDomainError());
            }

            var response = apiResult.Value;
            if (response.IsSuccessStatusCode)
            {
                return Result.Success<Unit, DomainError>(Unit.Default);
            }

            var message = await response.GetContentAsyncSafe().ConfigureAwait(false);
            // Example: a 400 reply whose body reads as null gives Message "BadRequest", the name
            // of the status code.
            return Result.Failure<Unit, DomainError>(new UnknownError { Message = message ?? response.StatusCode.ToString() });
        }
    }
}
