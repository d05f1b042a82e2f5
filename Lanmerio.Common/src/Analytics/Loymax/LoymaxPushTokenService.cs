/*
 * Keeps the loyalty id from an enrollment in preferences so that it survives restarts. Register
 * sends that id, the latest push token and the platform name to the loyalty API, using the user's
 * L80 token. Both public entry points start Register without waiting and never read its result, so
 * callers learn nothing of success or failure.
 */
using System.Reactive;
using System.Threading.Tasks;
using AsyncAwaitBestPractices;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram.Models;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet.DomainModels;

namespace Lanmerio.Common.Analytics.Loymax
{
    /// <summary>
    /// Registers the device's push token with the loyalty platform under the user's loyalty id,
    /// once the user has a card and agreed to receive messages.
    /// </summary>
    public class LoymaxPushTokenService
    {
        private const string LoyaltyIdKey = "LoymaxLoyaltyId";

        private readonly ILoymaxApi _api;
        private readonly IRequestExecutor _requestExecutor;
        private readonly LastPushTokenContainer _tokenContainer;
        private readonly IDeviceService _deviceService;

        public LoymaxPushTokenService(ILoymaxApi api, IRequestExecutor requestExecutor, LastPushTokenContainer tokenContainer, IDeviceService deviceService)
        {
            _api = api;
            _requestExecutor = requestExecutor;
            _tokenContainer = tokenContainer;
            _deviceService = deviceService;
        }

        /// <summary>
        /// Read from preferences on every use, so Register sees a newly saved id at once.
        /// </summary>
        private int? LoyaltyId => PreferencesEx.Get<int?>(LoyaltyIdKey);

        /// <summary>
        /// Keeps the id of a successful enrollment; registers at once when the user agreed to
        /// messages.
        /// </summary>
        public void SaveLoyaltyIdFromEnrollment(Result<LoyaltyEnrollmentModel, DomainError> enrollmentResult, bool isSubscribed)
        {
            // A failed enrollment, or one without an id, stores nothing and leaves any id saved
            // earlier in place.
            if (enrollmentResult.IsFailure || !enrollmentResult.Value.LoyaltyId.HasValue)
            {
                return;
            }

            // Saved before registering because Register reads the id back from preferences, not
            // from the result.
            PreferencesEx.Set<int?>(LoyaltyIdKey, enrollmentResult.Value.LoyaltyId);
            if (isSubscribed)
            {
                Register().SafeFireAndForget();
            }
        }

        /// <summary>
        /// Uses whatever id and token are currently stored; if either is missing, Register only
        /// returns a failure that is not looked at.
        /// </summary>
        public void RegisterUserInLoymaxOnSubscriptionChange() => Register().SafeFireAndForget();

        private async Task<Result<Unit, DomainError>> Register()
        {
            var loyaltyId = LoyaltyId;
            var pushToken = _tokenContainer.Token;
            // Both values are required; missing either one ends with NoDataError before any
            // request is made.
            if (!loyaltyId.HasValue || string.IsNullOrEmpty(pushToken))
            {
                return Result.Failure<Unit, DomainError>(new NoDataError());
            }

            var request = new LoymaxPushTokenDto
            {
                LoyaltyId = loyaltyId.Value,
                PushToken = pushToken,
                Platform = _deviceService.IsiOS ? "ios" : "android"
            };
            // The executor supplies the L80 token, which is cast to string and passed as
            // RegisterPushToken's first argument.
            var result = await _requestExecutor
                .ExecuteWithToken(async (ct, token) => { await _api.RegisterPushToken((string)token, request, ct); return string.Empty; }, TokenLevel.L80)
                .ConfigureAwait(false);
            // Success becomes Unit, and the error is converted to the base domain error.
            return result.Map(_ => Unit.Default, err => err.ToBaseDomainError());
        }
    }
}
