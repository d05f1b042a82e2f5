/*
 * Turns a Refit call's outcome into Result<T, ServiceError>: a completed task becomes Success, and
 * a thrown exception is classified into a ServiceError subtype. IdentifyServiceError tests the
 * exception against an ordered chain of checks, so an exception that fits several categories takes
 * the first one. The helper predicates look at the exception itself, its direct inner
 * WebException, or its message text. Some branches also have side effects. A forbidden blocking
 * page is logged. A body with error code 102 is logged and triggers a logout request, using
 * services resolved from the container.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool.DTO;
using Lanmerio.Common.Common;
using Lanmerio.Common.DependencyInjection;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Logs;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet.DTO;
using CSharpFunctionalExtensions;
using DryIoc;
using Newtonsoft.Json;
using Polly.Timeout;
using Refit;
using Xamarin.Essentials;

namespace Lanmerio.Common.Base.Errors.Service
{
    public static class ApiErrorCatchExtensions
    {
        /// <summary>
        /// The call is awaited once, and any exception, including one raised while awaiting,
        /// becomes a failure. The method never rethrows. ConfigureAwait(false) lets the
        /// continuation run off the captured context.
        /// </summary>
        public static async Task<Result<T, ServiceError>> CatchErrors<T>(this Task<T> apiCall)
            where T : class
        {
            try
            {
                return Result.Success<T, ServiceError>(await apiCall.ConfigureAwait(false));
            }
            catch (Exception ex)
            {
                return await ExceptionToFailure<T>(ex);
            }
        }

        /// <summary>
        /// Public, so code that catches an exception itself can build the same failure result as
        /// CatchErrors.
        /// </summary>
        public static async Task<Result<T, ServiceError>> ExceptionToFailure<T>(this Exception @this)
            where T : class
        {
            return Result.Failure<T, ServiceError>(await IdentifyServiceError<T>(@this).ConfigureAwait(false));
        }

        private static async Task<ServiceError> IdentifyServiceError<T>(Exception ex) where T : class
        {
            ServiceError error;
            // Refit 16 wraps a failure to send in ApiRequestException; the checks below read the failure itself.
            if (ex is ApiRequestException { InnerException: { } sendFailure }) ex = sendFailure;

            // Certificate trust failures are checked before timeouts and HTTP status handling, so
            // a pinning failure is never reported as anything else.
            if (ex.IsCertificateProblem())
            {
                error = new ConnectionError(ConnectionErrorType.UntrustedCertificate) {Exception = ex, Message = ex.Message};
            }
            else if (ex.IsTimeoutException())
            {
                // Timeouts return straight away. The initializer has already set Exception, so
                // skipping the assignment at the end loses nothing.
                return new VpnError() { Exception = ex, Message = ex.Message};
            }
            else if (ex is JsonException)
            {
                // A body that Newtonsoft could not deserialize is reported as an API contract
                // mismatch, which ToBaseDomainError maps to NoDataError.
                error = new ApiContractError() { Exception = ex, Message = ex.Message};
            }
            else if (ex is TaskCanceledException)
            {
                error = new CancellationError() { Exception = ex, Message = ex.Message };
            }
            else if (ex is NetworkChangedException)
            {
                error = new ConnectionError(ConnectionErrorType.NetworkChangedError) {Exception = ex, Message = ex.Message};
            }
            else if (ex is ApiException apiEx)
            {
                if (apiEx.IsQratorError())
                {
                    var logService = DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<ILogService>();
                    logService.LogInfo(nameof(ApiErrorCatchExtensions), "Ошибка Qrator",LogType.ApiRequest, SystemType.MobileApp);
                    
                    // A forbidden response whose page matches IsQratorError is logged and returned
                    // before any attempt to parse the body.
                    return new QratorError() { Exception = ex, Message = ex.Message};
                }
                
                // Tries to read the body as GenericError. A parse failure is swallowed, and
                // handling falls through to the typed read below.
                try
                {
                    var genericError = await apiEx.GetContentAsAsync<GenericError>().ConfigureAwait(false);
                    // Error code 102 logs, asks the logout service to log out, and returns an
                    // error that ToBaseDomainError turns into SessionExpiredError.
                    if (genericError?.Error == 102)
                    {
                        var logService = DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<ILogService>();
                        logService.LogInfo(nameof(ApiErrorCatchExtensions), "Токен 80 истек. Логаут",LogType.ApiRequest, SystemType.PersonalAccount);
                        
                        var logoutService = DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<ILogoutService>();
                        logoutService.RequestForLogoutDueTokenFailure();
                        
                        return new UnsuccessfulStatusCodeError<GenericError>(apiEx.StatusCode, apiEx.Content, genericError) { Exception = ex, Message = ex.Message };
                    }
                }
                catch { }

                // Content stays null when the body cannot be read as T, so consumers of
                // UnsuccessfulStatusCodeError<T> must allow a null Content.
                T? content = default;
                try
                {
                    content = await apiEx.GetContentAsAsync<T>().ConfigureAwait(false);
                }
                catch { }

                error = new UnsuccessfulStatusCodeError<T>(apiEx.StatusCode, apiEx.Content, content) { Exception = ex, Message = ex.Message};

                // Any 403 is turned into VpnError, except an AppConfigDto response whose first
                // error code is update_required.
                if (IsVpnException(error))
                {
                    return new VpnError() { Exception = ex, Message = ex.Message };
                }
            }
            else if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                error = new ConnectionError(ConnectionErrorType.NoInternet) { Exception = ex, Message = ex.Message };
            }
            else if (ex.IsHostConnectionException())
            {
                error = new ConnectionError(ConnectionErrorType.HostConnectionProblem) { Exception = ex, Message = ex.Message };
            }
            else
            {
                error = new UnknownServiceError() { Exception = ex, Message = ex.Message};
            }

            // Every branch that does not return early passes through here, so error.Exception
            // always holds the classified exception.
            error.Exception = ex;
            return error;
        }

        /// <summary>
        /// True when the exception, or its direct inner exception, is a WebException with
        /// TrustFailure status, or when the top-level message contains "pinning failure". Deeper
        /// inner exceptions are not examined.
        /// </summary>
        private static bool IsCertificateProblem(this Exception ex)
        {
            var webException = ex as WebException ?? ex.InnerException as WebException;

            var certificateProblem = webException?.Status == WebExceptionStatus.TrustFailure;
            if (certificateProblem)
            {
                return true;
            }

            if (string.IsNullOrWhiteSpace(ex.Message))
            {
                return false;
            }

            return ex.Message.Contains("pinning failure");
        }

        /// <summary>
        /// Example: a 403 with an AppConfigDto body whose first error has code "update_required"
        /// returns false, so the caller keeps the UnsuccessfulStatusCodeError. A 403 with any other
        /// content returns true. Non-403 codes return false.
        /// </summary>
        private static bool IsVpnException(ServiceError serviceError)
        {
            if (serviceError is UnsuccessfulStatusCodeError<AppConfigDto> appConfigWithUpdateError)
            {
                var content = appConfigWithUpdateError.Content;
                if (appConfigWithUpdateError.StatusCode == HttpStatusCode.Forbidden
                    && content != null
                    && content.Errors.Count > 0
                    && content.Errors.First().Code == "update_required")
                {
                    return false;
                }
            }

            return serviceError is UnsuccessfulStatusCodeError unsuccessfulStatusCode &&
                   unsuccessfulStatusCode.StatusCode == HttpStatusCode.Forbidden;
        }

        /// <summary>
        /// An HttpRequestException whose message contains "502" or "503" counts. So does any listed
        /// WebException status on the exception or its direct inner exception.
        /// </summary>
        private static bool IsHostConnectionException(this Exception ex)
        {
            if (ex is HttpRequestException httpEx)
            {
                if (httpEx.Message.Contains("502") || httpEx.Message.Contains("503"))
                {
                    return true;
                }
            }
            
            var webException = ex as WebException ?? ex.InnerException as WebException;
            if (webException == null)
                return false;
            
            switch (webException.Status)
            {
                case WebExceptionStatus.NameResolutionFailure:
                case WebExceptionStatus.ConnectFailure:
                case WebExceptionStatus.SecureChannelFailure:
                case WebExceptionStatus.ProxyNameResolutionFailure:
                case WebExceptionStatus.RequestProhibitedByProxy:
                    return true;
            }
            return false;
        }

        private static bool IsTimeoutException(this Exception ex)
        {
            switch(ex)
            {
                case OperationCanceledException operationEx:
                {
                    return true;
                }
                case TimeoutRejectedException timeoutRejectedException:
                {
                    return true;
                }
                case HttpRequestException httpEx:
                {
                    // Case-sensitive match, so a message containing only "Timeout" does not count
                    // here.
                    if (httpEx.Message.Contains("timeout"))
                    {
                        return true;
                    }
         
                    if (httpEx.InnerException is WebException webEx)
                    {
                        if (webEx.Status == WebExceptionStatus.RequestCanceled || webEx.Status == WebExceptionStatus.Timeout)
                        {
                            return true;
                        }
                    }
         
                    break;
                }
            }
         
            return false;
        }

        /// <summary>
        /// Only 403 responses that carry a body are checked. The body is searched for each listed
        /// fragment with OrdinalIgnoreCase, and the first hit returns true.
        /// </summary>
        private static bool IsQratorError(this ApiException apiException)
        {
            if (apiException.StatusCode == HttpStatusCode.Forbidden && apiException.HasContent)
            {
                var subs = new[] { "Доступ к сайту", "обратитесь к администрации сайта", "Try accessing the site", "is forbidden", "Guru meditation" };
                var content = apiException.Content!;

                foreach (var msg in subs)
                {
                    if (content.ContainsIgnoreCase(msg, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
