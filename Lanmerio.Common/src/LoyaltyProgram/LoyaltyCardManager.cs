/*
 * Gets the card's code and keeps it on the card stored in the user context, derives the card's
 * state from the balance, and runs enrollment and block-and-reissue calls, each answered as a
 * Result with a DomainError. Every server call goes through Request, which joins the caller's
 * cancellation with its own timeout and has the request executor supply an L80 token. Subscribers
 * to CodeUpdatedCommand hear only when a fetched code differs from the stored one.
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Errors;
using Lanmerio.Common.LoyaltyProgram.Managers;
using Lanmerio.Common.LoyaltyProgram.Mappers;
using Lanmerio.Common.LoyaltyProgram.Models;
using Lanmerio.Common.LoyaltyProgram.Services;
using Lanmerio.Common.LoyaltyProgram.Services.Infrastructure;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.DomainModels;

namespace Lanmerio.Common.LoyaltyProgram
{
    /// <summary>
    /// Works on the user's card through the loyalty program server with the L80 token, keeping the
    /// card in the user context.
    /// </summary>
    public class LoyaltyCardManager : ILoyaltyCardManager
    {
        // The reissue answer's error codes.
        private const int InvalidCardError = 1;
        private const int DuplicateCardError = 2;

        private readonly ILoyaltyProgramApi _api;
        private readonly IRequestExecutor _requestExecutor;
        private readonly IUserContext _userContext;
        private readonly ILoyaltyManager _loyaltyManager;
        private readonly ILoyaltyProgramRequestsProvider _requestsProvider;
        /// <summary>
        /// GetLoyaltyCard is the only place that pushes to this subject, and only on a changed
        /// code; the subject is never completed or errored.
        /// </summary>
        private readonly Subject<Unit> _codeUpdated = new Subject<Unit>();

        public LoyaltyCardManager(
            ILoyaltyProgramApi api,
            IRequestExecutor requestExecutor,
            IUserContext userContext,
            ILoyaltyManager loyaltyManager,
            ILoyaltyProgramRequestsProvider requestsProvider)
        {
            _api = api;
            _requestExecutor = requestExecutor;
            _userContext = userContext;
            _loyaltyManager = loyaltyManager;
            _requestsProvider = requestsProvider;
        }

        public IObservable<Unit> CodeUpdatedCommand => _codeUpdated;

        public Task<Result<LoyaltyCardEntity, DomainError>> GetLoyaltyCard(bool forceUpdate = false, int timeoutInSeconds = 15) =>
            GetLoyaltyCard(CancellationToken.None, forceUpdate, timeoutInSeconds);

        /// <summary>
        /// Without forceReload a card already holding a code is given as it is.
        /// </summary>
        public async Task<Result<LoyaltyCardEntity, DomainError>> GetLoyaltyCard(CancellationToken cancellationToken, bool forceReload, int timeoutInSeconds = 15)
        {
            var card = _userContext.LoyaltyCard;
            // The cache counts only when it holds a non-empty code: a stored card whose QrCode is
            // null or empty still goes to the server, as does any call with forceReload set to
            // true.
            if (!forceReload && !string.IsNullOrEmpty(card?.QrCode))
            {
                return Result.Success<LoyaltyCardEntity, DomainError>(card);
            }

            var result = await Request((ct, token) => _api.QrCode(token, ct), timeoutInSeconds, cancellationToken).ConfigureAwait(false);
            if (result.IsFailure)
            {
                return Result.Failure<LoyaltyCardEntity, DomainError>(result.Error);
            }

            // The context is read again after the await, so a card stored during the request is
            // updated rather than replaced; when there is none, a new empty card is created and
            // stored.
            card = _userContext.LoyaltyCard ?? new LoyaltyCardEntity();
            var code = result.Value.Map().QrCode;
            // The comparison is ordinal. With no stored code, any fetched code counts as a change;
            // an identical code does not, so repeated forced reloads raise no event.
            var changed = !string.Equals(card.QrCode, code, StringComparison.Ordinal);
            card.QrCode = code;
            _userContext.LoyaltyCard = card;
            if (changed)
            {
                _codeUpdated.OnNext(Unit.Default);
            }

            return Result.Success<LoyaltyCardEntity, DomainError>(card);
        }

        public async Task<LoyaltyCardState> GetCardState()
        {
            var balance = await _loyaltyManager.GetBalanceAsync().ConfigureAwait(false);
            if (balance.IsFailure)
            {
                // A NoDataError from the balance maps to NotRollout; any other failure gives
                // Unknown.
                return balance.Error is NoDataError ? LoyaltyCardState.NotRollout : LoyaltyCardState.Unknown;
            }

            // None and LoyaltyRollout count as not rolled out and Blocked and ClosedByFraud as
            // blocked; every other status, including any added later, counts as Active.
            switch (balance.Value.CardStatus)
            {
                case LoyaltyCardStatus.None:
                case LoyaltyCardStatus.LoyaltyRollout:
                    return LoyaltyCardState.NotRollout;
                case LoyaltyCardStatus.Blocked:
                case LoyaltyCardStatus.ClosedByFraud:
                    return LoyaltyCardState.Blocked;
                default:
                    return LoyaltyCardState.Active;
            }
        }

        /// <summary>
        /// The profile's loyalty flag is checked first, so the balance request runs only when the
        /// flag is true; a null profile gives false without any call.
        /// </summary>
        public async Task<bool> IsCardSilentRolloutNeeded() =>
            _userContext.Profile?.LoyaltyFlag == true && await GetCardState().ConfigureAwait(false) == LoyaltyCardState.NotRollout;

        public Task<Result<LoyaltyEnrollmentModel, DomainError>> EnrollVirtualCard() =>
            Enroll(_requestsProvider.GetVirtualCardEnrollmentDto());

        public Task<Result<LoyaltyEnrollmentModel, DomainError>> EnrollPlasticCard(LoyaltyCardEntity card) =>
            Enroll(_requestsProvider.GetPlasticCardEnrollmentDto(card));

        public async Task<Result<Unit, DomainError>> BlockAndReissueCardAsync(string cardNumber = null, string cardCvc = null)
        {
            // A fixed 30-second limit applies with no caller cancellation, and a null card number
            // or code is passed to the API as given.
            var result = await Request((ct, token) => _api.BlockAndReissueCard(token, cardNumber, cardCvc, ct), 30).ConfigureAwait(false);
            if (result.IsFailure)
            {
                return Result.Failure<Unit, DomainError>(result.Error);
            }

            // A successful request can still carry a failure, and the Error field picks the domain
            // error, each holding the server's message. For example, 2 gives
            // CardNumberDuplicateError and an unlisted 5 gives UnknownError.
            switch (result.Value.Error)
            {
                case 0:
                    return Result.Success<Unit, DomainError>(Unit.Default);
                case InvalidCardError:
                    return Result.Failure<Unit, DomainError>(new CvvOrCardNumberInvalid { Message = result.Value.Message });
                case DuplicateCardError:
                    return Result.Failure<Unit, DomainError>(new CardNumberDuplicateError { Message = result.Value.Message });
                default:
                    return Result.Failure<Unit, DomainError>(new UnknownError { Message = result.Value.Message });
            }
        }

        private async Task<Result<LoyaltyEnrollmentModel, DomainError>> Enroll(object request)
        {
            var result = await Request((ct, token) => _api.Enrollment(token, request, ct), 30).ConfigureAwait(false);
            // Only the loyalty id is kept from the answer, and it may be null; errors pass through
            // as they came.
            return result.Map(dto => new LoyaltyEnrollmentModel(dto.LoyaltyId), err => err);
        }

        private async Task<Result<T, DomainError>> Request<T>(Func<CancellationToken, string, Task<T>> call, int timeout, CancellationToken cancellationToken = default)
            where T : class
        {
            // The linked source cancels when either the caller cancels or the timeout passes; the
            // using declaration disposes it when the method returns, after the awaited call.
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            cts.CancelAfter(TimeSpan.FromSeconds(timeout));
            // The executor hands the token over as an object, so it is cast to string before it
            // reaches the API call.
            var result = await _requestExecutor.ExecuteWithToken((ct, token) => call(ct, (string)token), TokenLevel.L80, cts.Token)
                .ConfigureAwait(false);
            return result.Map(dto => dto, err => err.ToBaseDomainError());
        }
    }
}
