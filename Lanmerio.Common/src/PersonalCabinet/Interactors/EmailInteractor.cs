/*
 * Logs in with a caller-supplied token by loading the profile and storing it on the user context.
 * The phone must be confirmed before the user is marked as logged in. A failed profile request
 * passes through as the result's error.
 */
using System;
using System.Reactive;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using Lanmerio.Common.PersonalCabinet.Errors;
using AsyncAwaitBestPractices;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.PersonalCabinet.Interactors
{
    public class EmailInteractor
    {
        private readonly ITokenService _tokenService;
        private readonly IUserContext _userContext;
        private readonly IPersonalCabinetService _personalCabinetService;

        public EmailInteractor(ITokenService tokenService,
            IUserContext userContext,
            IPersonalCabinetService personalCabinetService)
        {
            _tokenService = tokenService;
            _userContext = userContext;
            _personalCabinetService = personalCabinetService;
        }

        public async Task<Result<Unit, DomainError>> LoginByEmail(string token80)
        {
            var profileResult = await _personalCabinetService.GetProfile(token80);
            if(profileResult.IsSuccess)
            {
                // The profile is stored before the phone check. It therefore stays on the user
                // context even when the method returns UnconfirmedPhoneError and skips LogIn.
                _userContext.Profile = profileResult.Value;

                if (!profileResult.Value.PhoneConfirmation)
                {
                    return Result.Failure<Unit, DomainError>(new UnconfirmedPhoneError());
                }
            }

            // Reached on success and also when GetProfile fails; LogIn runs only when the profile
            // was loaded.
            if (profileResult.IsSuccess)
            {
                await _userContext.LogIn().ConfigureAwait(false);
            }

            // Discards the profile: success becomes Unit.Default and the error passes through
            // unchanged.
            return profileResult.Map(mdl => Unit.Default, err => err);
        }
    }
}
