/*
 * Builds the default Polly policy for service calls: a timeout wrapped in a fallback, so a request
 * that runs too long ends as a failed Result carrying a TimeoutError instead of an exception. The
 * outcome's exception and its message are copied into that error.
 */
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Service;
using CSharpFunctionalExtensions;
using Polly;
using Polly.Timeout;

namespace Lanmerio.Common.Networking
{
    public class PolicyProvider : IPolicyProvider
    {
        public IAsyncPolicy<Result<T, ServiceError>> DefaultPolicy<T>(int timeoutInSeconds = 15, TimeoutStrategy timeoutStrategy = TimeoutStrategy.Optimistic)
        {
            var fallback = Policy<Result<T, ServiceError>>
                          .Handle<TimeoutRejectedException>()
                          .FallbackAsync((outcome, _, _) => Task.FromResult(Result.Failure<T, ServiceError>(
                                             new TimeoutError { Exception = outcome.Exception, Message = outcome.Exception?.Message })),
                                         (_, _) => Task.CompletedTask);
            // The fallback is the outer policy, so it catches the TimeoutRejectedException thrown
            // by the inner timeout; with the Optimistic strategy the request is cut off only if it
            // observes the token it receives.
            return fallback.WrapAsync(Policy.TimeoutAsync<Result<T, ServiceError>>(timeoutInSeconds, timeoutStrategy));
        }
    }
}
