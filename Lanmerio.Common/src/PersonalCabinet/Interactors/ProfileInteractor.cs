using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.PersonalCabinet.Interactors
{
    /// <summary>
    /// Loads and saves the signed-in user's profile with the saved L80 token; every profile the
    /// server returns is stored on the user context.
    /// </summary>
    public class ProfileInteractor
    {
        private readonly ITokenService _tokenService;
        private readonly IUserContext _userContext;
        private readonly IPersonalCabinetService _personalCabinetService;

        public ProfileInteractor(ITokenService tokenService, IUserContext userContext, IPersonalCabinetService personalCabinetService)
        {
            _tokenService = tokenService;
            _userContext = userContext;
            _personalCabinetService = personalCabinetService;
        }

        public async Task<Result<ProfileModel, DomainError>> GetProfile()
        {
            var tokenResult = await _tokenService.SavedToken80().ConfigureAwait(false);
            if (tokenResult.IsFailure)
                return Result.Failure<ProfileModel, DomainError>(tokenResult.Error);

            return await GetProfile(tokenResult.Value.Token).ConfigureAwait(false);
        }

        public async Task<Result<ProfileModel, DomainError>> GetProfile(string token80)
        {
            var result = await _personalCabinetService.GetProfile(token80).ConfigureAwait(false);
            if (result.IsSuccess)
                _userContext.Profile = result.Value;

            return result;
        }

        /// <summary>
        /// Refreshes the stored profile; a failure keeps the one already stored.
        /// </summary>
        public Task SyncProfile() => GetProfile();

        public async Task<Result<ProfileModel, DomainError>> UpdateProfile(ProfileModel profile)
        {
            var tokenResult = await _tokenService.SavedToken80().ConfigureAwait(false);
            if (tokenResult.IsFailure)
                return Result.Failure<ProfileModel, DomainError>(tokenResult.Error);

            var result = await _personalCabinetService.UpdateProfile(profile, tokenResult.Value.Token).ConfigureAwait(false);
            if (result.IsSuccess)
                _userContext.Profile = result.Value;

            return result;
        }

        public async Task<Result<SubscriptionsListModel, DomainError>> GetSubscriptionTypes()
        {
            var tokenResult = await _tokenService.SavedToken80().ConfigureAwait(false);
            if (tokenResult.IsFailure)
                return Result.Failure<SubscriptionsListModel, DomainError>(tokenResult.Error);

            return await _personalCabinetService.GetSubscriptions(tokenResult.Value.Token).ConfigureAwait(false);
        }

        /// <summary>
        /// True when the server no longer knows the session's account: the session expired, the
        /// user is unregistered, or the profile is marked deleted.
        /// </summary>
        public async Task<Result<bool, DomainError>> CheckIfProfileIsDeleted()
        {
            var result = await GetProfile().ConfigureAwait(false);
            if (result.IsSuccess)
                return "deleted".Equals(result.Value.UserStatus);

            return result.Error is SessionExpiredError || result.Error is Errors.UnregisteredUserError
                ? Result.Success<bool, DomainError>(true)
                : Result.Failure<bool, DomainError>(result.Error);
        }

        /// <summary>
        /// Creates an empty account for the signed-in phone; its token replaces the saved L80
        /// token and its profile becomes the stored one.
        /// </summary>
        public async Task<Result<ProfileWithTokenModel, DomainError>> CreateNewProfile()
        {
            var tokenResult = await _tokenService.SavedToken80().ConfigureAwait(false);
            if (tokenResult.IsFailure)
                return Result.Failure<ProfileWithTokenModel, DomainError>(tokenResult.Error);

            var result = await _personalCabinetService.CreateNewAccount(new ProfileModel { Phone = _userContext.Profile?.Phone }, tokenResult.Value.Token)
                .ConfigureAwait(false);
            if (result.IsSuccess)
            {
                if (!string.IsNullOrEmpty(result.Value.Token))
                    await _tokenService.SaveToken(new TokenModel(result.Value.Token, TokenLevel.L80)).ConfigureAwait(false);
                _userContext.Profile = result.Value;
            }

            return result;
        }

        /// <summary>
        /// Keeps what the user filled in and takes the account's own data (ids, phone, status)
        /// from the newly created profile, then saves the result.
        /// </summary>
        public Task<Result<ProfileModel, DomainError>> MergeAndUpdateNewEmptyAndFilledProfile(ProfileModel filled, ProfileModel newEmpty)
        {
            if (newEmpty != null)
            {
                filled.Phone ??= newEmpty.Phone;
                filled.Patronymic ??= newEmpty.Patronymic;
                filled.Region ??= newEmpty.Region;
                filled.City ??= newEmpty.City;
                filled.SourceRegistration ??= newEmpty.SourceRegistration;
                filled.Stores ??= newEmpty.Stores;
                filled.Addresses ??= newEmpty.Addresses;
                filled.UserStatus ??= newEmpty.UserStatus;
                filled.ConfirmPhoneDt ??= newEmpty.ConfirmPhoneDt;
                filled.ClientAccountId ??= newEmpty.ClientAccountId;
                filled.LoyaltyId ??= newEmpty.LoyaltyId;
                filled.MagentoAccountId = newEmpty.MagentoAccountId;
                filled.PhoneConfirmation = newEmpty.PhoneConfirmation;
                filled.PrivacyPolicyFlag |= newEmpty.PrivacyPolicyFlag;
                filled.LoyaltyFlag |= newEmpty.LoyaltyFlag;
            }

            return UpdateProfile(filled);
        }
    }
}
