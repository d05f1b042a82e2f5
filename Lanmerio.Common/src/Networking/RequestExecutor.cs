/*
 * Runs network requests through the default policy and returns every outcome as a Result with a
 * ServiceError. Execute calls the request inside the policy and passes its task through
 * CatchErrors, so the timeout fallback applies to each call. ExecuteWithToken first gets a token
 * of the requested level; if that fails, it returns the wrapped domain error without sending the
 * request. Otherwise it hands the token to the request by way of Execute. Any exception the policy
 * itself throws is turned into a failure by ExceptionToFailure.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Base.Errors.Service;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Networking
{
    public class RequestExecutor : IRequestExecutor
    {
        private readonly ITokenService _tokenService;
        private readonly IPolicyProvider _policyProvider;

        public RequestExecutor(ITokenService tokenService, IPolicyProvider policyProvider)
        {
            _tokenService = tokenService;
            _policyProvider = policyProvider;
        }

        public async Task<Result<T, ServiceError>> Execute<T>(Func<CancellationToken, Task<T>> request, CancellationToken cancellationToken = default)
            where T : class
        {
            try
            {
                // The caller's token goes to the policy; the ct handed to the request is the
                // policy's token, which is cancelled on timeout as well as when the caller
                // cancels.
                return await _policyProvider.DefaultPolicy<T>()
                                            .ExecuteAsync(ct => Invoke(request, ct).CatchErrors(), cancellationToken)
                                            .ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // The policy throws when cancellationToken is cancelled before the request starts.
                return await ex.ExceptionToFailure<T>().ConfigureAwait(false);
            }
        }

        public async Task<Result<T, ServiceError>> ExecuteWithToken<T>(Func<CancellationToken, TokenModel, Task<T>> request, TokenLevel tokenLevel, CancellationToken cancellationToken = default)
            where T : class
        {
            // The token is obtained before the policy starts, so the time spent getting it is not
            // counted against the 15-second timeout.
            var tokenResult = await Token(tokenLevel).ConfigureAwait(false);
            if (tokenResult.IsFailure)
            {
                // The domain error is wrapped so that both paths return the same ServiceError
                // type.
                return Result.Failure<T, ServiceError>(tokenResult.Error.WrapIntoServiceError());
            }

            // The token value is captured by the lambda, so every policy execution uses the same
            // token.
            return await Execute(ct => request(ct, tokenResult.Value), cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// L10 and L20 are fetched when needed; L80 exists only after sign-in, so only the saved one
        /// is used.
        /// </summary>
        private Task<Result<TokenModel, DomainError>> Token(TokenLevel tokenLevel) => tokenLevel switch
        {
            TokenLevel.L10 => _tokenService.Token10(),
            TokenLevel.L20 => _tokenService.Token20(),
            _ => _tokenService.SavedToken80()
        };

        /// <summary>
        /// Awaited here, so a request that throws before returning its task is caught as well.
        /// </summary>
        private static async Task<T> Invoke<T>(Func<CancellationToken, Task<T>> request, CancellationToken cancellationToken)
        {
            return await request(cancellationToken).ConfigureAwait(false);
        }
    }
}
