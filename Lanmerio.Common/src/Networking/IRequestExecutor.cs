using System;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Service;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Networking
{
    /// <summary>
    /// Runs API calls so that every failure, exceptions included, comes back as a ServiceError
    /// result.
    /// </summary>
    public interface IRequestExecutor
    {
        /// <summary>
        /// The request gets a token that is cancelled by cancellationToken or by the request
        /// timeout.
        /// </summary>
        Task<Result<T, ServiceError>> Execute<T>(Func<CancellationToken, Task<T>> request, CancellationToken cancellationToken = default)
            where T : class;

        /// <summary>
        /// Like Execute, with the user's token of the given level. When the token cannot be had,
        /// the request is not made and the token's domain error comes back wrapped, so
        /// ToBaseDomainError gives it back unchanged.
        /// </summary>
        Task<Result<T, ServiceError>> ExecuteWithToken<T>(Func<CancellationToken, TokenModel, Task<T>> request, TokenLevel tokenLevel, CancellationToken cancellationToken = default)
            where T : class;
    }
}
