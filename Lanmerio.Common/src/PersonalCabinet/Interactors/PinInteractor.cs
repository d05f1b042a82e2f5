/*
 * Drives phone-based sign-in: it sends a pin to a phone, classifies the user's profile after
 * verification, and confirms a phone with a pin. Most calls get their token from ITokenService,
 * while VerifyPin and BeginVerifyPhone take one from the caller. The constructor subscribes to the
 * user context's AfterLoggedIn event. As a result, every time that event is raised, the profile is
 * synced through ProfileInteractor.
 */
using System;
using System.Reactive;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.PersonalCabinet.Interactors
{
    public class PinInteractor
    {
        private readonly ITokenService _tokenService;
        private readonly IUserContext _userContext;
        private readonly IPersonalCabinetService _personalCabinetService;
        private readonly ProfileInteractor _profileInteractor;
        private readonly IDeviceService _deviceService;

        public PinInteractor(
              ITokenService tokenService,
              IUserContext userContext,
              IPersonalCabinetService personalCabinetService,
              ProfileInteractor profileInteractor,
              IDeviceService deviceService)
        {
            _tokenService = tokenService;
            _userContext = userContext;
            _personalCabinetService = personalCabinetService;
            _profileInteractor = profileInteractor;
            _deviceService = deviceService;
            // After this subscription, every AfterLoggedIn raised by this user context runs
            // SyncProfile, no matter which interactor caused it.
            _userContext.AfterLoggedIn += AfterLoggedIn;
        }

        public async Task<Result<int, DomainError>> SendPin(string phone, bool needHash)
        {
            // Unlike the other token-based methods here, this one uses Token20 instead of
            // SavedToken80.
            var tokenResult = await _tokenService.Token20().ConfigureAwait(false);

            if (tokenResult.IsFailure)
                return Result.Failure<int, DomainError>(tokenResult.Error);

            var sendResult = await _personalCabinetService.CheckPhone(tokenResult.Value.Token, phone, _deviceService.Udid, needHash).ConfigureAwait(false);
            if (sendResult.IsFailure)
                return Result.Failure<int, DomainError>(sendResult.Error);

            // The status code is stored on the user context and returned. Only a code of 1 sets
            // IsJustRegistered; any other value clears it, so for example status 2 sets the flag
            // to false.
            _userContext.PhoneStatus = sendResult.Value;
            _userContext.IsJustRegistered = _userContext.PhoneStatus == 1;
            return sendResult.Value;
        }


        public async Task<Result<PhoneStatus,DomainError>> VerifyPin(string token80)
        {
            var profile = await _profileInteractor.GetProfile(token80);
            // The checks run in order. A failed profile returns its error. A UserStatus of exactly
            // "mail_req" gives MailRequired, even when a first name exists. Otherwise an empty or
            // null FirstName casts 0 to PhoneStatus, and any other name casts 1.
            return profile.IsFailure ? Result.Failure<PhoneStatus, DomainError>(profile.Error)
                : "mail_req".Equals(profile.Value.UserStatus) ? PhoneStatus.MailRequired
                : (PhoneStatus) (string.IsNullOrEmpty(profile.Value.FirstName) ? 0 : 1);
        }

        public async Task<Result<Unit, DomainError>> BeginVerifyPhone(string phone, string token80, bool needHash)
        {
            // Passes the caller's token straight to the service, with no token lookup and no
            // login.
            return await _personalCabinetService.BeginVerifyPhone(token80, phone, needHash);
        }

        public async Task<Result<Unit, DomainError>> VerifyPhone(string phone, string pin)
        {
            var tokenResult = await _tokenService.SavedToken80().ConfigureAwait(false);

            if (tokenResult.IsFailure)
                return Result.Failure<Unit, DomainError>(tokenResult.Error);

            var verifyResult = await _personalCabinetService.VerifyPhone(tokenResult.Value.Token, phone, pin);
            if (verifyResult.IsSuccess)
            {
                // On success, logs the user in, which also triggers the profile sync subscribed in
                // the constructor if the context raises AfterLoggedIn.
                await _userContext.LogIn().ConfigureAwait(false);
            }
            return verifyResult;
        }

        public async Task<Result<Unit, DomainError>> VerifyPhoneNumber(string phone, string pin)
        {
            // Deconstructs the token Result into its success flag, failure flag, value and error,
            // keeping only the last three.
            var (_,hasFail,tokenResult,tokenError) =await _tokenService.SavedToken80().ConfigureAwait(false);

            if (hasFail)
                return Result.Failure<Unit, DomainError>(tokenError);
            
            // Makes the same service call as VerifyPhone but never calls LogIn, so the phone is
            // confirmed without changing the login state.
            return await _personalCabinetService.VerifyPhone(tokenResult.Token, phone, pin);
        }

        /// <summary>
        /// Runs SyncProfile when the user context raises AfterLoggedIn and discards its result.
        /// </summary>
        private async Task AfterLoggedIn() => await _profileInteractor.SyncProfile();
    }
}
