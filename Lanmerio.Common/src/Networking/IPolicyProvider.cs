using Lanmerio.Common.Base.Errors.Service;
using CSharpFunctionalExtensions;
using Polly;
using Polly.Timeout;

namespace Lanmerio.Common.Networking
{
    public interface IPolicyProvider
    {
        /// <summary>
        /// A timeout for a request whose errors are already caught into the result; when the
        /// timeout rejects the call, the result is a TimeoutError failure instead of an exception.
        /// </summary>
        IAsyncPolicy<Result<T, ServiceError>> DefaultPolicy<T>(int timeoutInSeconds = 15, TimeoutStrategy timeoutStrategy = TimeoutStrategy.Optimistic);
    }
}
