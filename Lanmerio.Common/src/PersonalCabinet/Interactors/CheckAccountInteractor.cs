/*
 * Checks an email and password against the personal cabinet service, using the token from
 * SavedToken80. It marks the user context as logged in only when that check succeeds. A token
 * failure stops the flow before the service is called.
 */
using System;
using System.Reactive;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.PersonalCabinet.Interactors
{
    public class CheckAccountInteractor
    {
        private readonly ITokenService _tokenService;
        private readonly IUserContext _userContext;
        private readonly IPersonalCabinetService _personalCabinetService;
        public CheckAccountInteractor(ITokenService tokenService,
            IUserContext userContext,
            IPersonalCabinetService personalCabinetService)
        {
            _tokenService = tokenService;
            _userContext = userContext;
            _personalCabinetService = personalCabinetService;
        }
        public async Task<Result<Unit, DomainError>> CheckAccount(string email, string password )
        {
            var tokenResult = await _tokenService.SavedToken80()
                .ConfigureAwait(false);

            // A missing or failed saved token is returned as the failure, and the account check is
            // never attempted.
            if (tokenResult.IsFailure)
                return Result.Failure<Unit, DomainError>(tokenResult.Error);

            var checkResult = await _personalCabinetService.CheckAccount(tokenResult.Value.Token, email, password).ConfigureAwait(false);

            if (checkResult.IsSuccess)
            {
                // LogIn is awaited before returning, so the logged-in state is set by the time the
                // task completes. The service's check result is returned unchanged in both cases.
                await _userContext.LogIn().ConfigureAwait(false);
            }

            return checkResult;
        }
    }

}
