/*
 * Ends the session on the server using the token from SavedToken80, then clears the local login
 * state and writes a user-action log entry. The fromAll flag is sent to the server. It also
 * decides whether the local logout and the logging happen at all.
 */
using System;
using System.Reactive;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Logs;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.PersonalCabinet.Interactors
{
    public class LogoutInteractor
    {
        private readonly IUserContext _userContext;
        private readonly IPersonalCabinetService _personalCabinetService;
        private readonly ITokenService _tokenService;
        private readonly ILogService _logService;
        

        public LogoutInteractor(
            IUserContext userContext,
            IPersonalCabinetService personalCabinetService,
            ITokenService tokenService,
            ILogService logService)
        {
            _userContext = userContext;
            _personalCabinetService = personalCabinetService;
            _tokenService = tokenService;
            _logService = logService;
        }

        public async Task<Result<Unit, DomainError>> Logout(bool fromAll=false)
        {
            var tokenResult = await _tokenService.SavedToken80().ConfigureAwait(false);

            if (tokenResult.IsFailure)
                return Result.Failure<Unit, DomainError>(tokenResult.Error);

            var result = await _personalCabinetService.Logout(tokenResult.Value.Token,fromAll,"","","");
            // With fromAll true, a successful server logout leaves the user context logged in and
            // writes no log, because only the false case calls LogOut. For example, Logout(true)
            // succeeding returns success with the local state untouched.
            if (result.IsSuccess && !fromAll)
            {
                await _userContext.LogOut();
                // Logs the level of the token that was used, not the token value itself.
                _logService.LogInfo("Logout", $"Токен '{tokenResult.Value.TokenLevel}'", LogType.UserAction,
                    SystemType.PersonalAccount);
            }

            return result;
        }

    }
}
