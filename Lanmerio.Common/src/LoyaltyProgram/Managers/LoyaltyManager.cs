/*
 * Fetches the loyalty balance, expiring points, delayed points and social status from the loyalty
 * program server. Every call goes through the private Request helper, which runs it with an L80
 * token under a timeout in seconds and converts executor errors into DomainError values. Balance
 * and social status results are also written into the shared IUserContext, where other code reads
 * them. Each Request call resets IsConnectionLost, so the flag reflects only the most recent call
 * made through this instance.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Mappers;
using Lanmerio.Common.LoyaltyProgram.Models;
using Lanmerio.Common.LoyaltyProgram.Services;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.DomainModels;

namespace Lanmerio.Common.LoyaltyProgram.Managers
{
    /// <summary>
    /// Loads the loyalty balance and points with the user's L80 token. A loaded balance is stored
    /// in the user's card with its time; a connection failure marks the server as unreachable
    /// until the next successful call.
    /// </summary>
    public class LoyaltyManager : ILoyaltyManager
    {
        private readonly ILoyaltyProgramApi _api;
        private readonly IRequestExecutor _requestExecutor;
        private readonly IUserContext _userContext;

        public LoyaltyManager(ILoyaltyProgramApi api, IRequestExecutor requestExecutor, IUserContext userContext)
        {
            _api = api;
            _requestExecutor = requestExecutor;
            _userContext = userContext;
        }

        /// <summary>
        /// Set by every Request call. It is true only when that call failed with a ConnectionError;
        /// a success or any other kind of error clears it.
        /// </summary>
        public bool IsConnectionLost { get; private set; }
        public string ConnectionErrorText => "Нет связи с сервером программы лояльности. Попробуйте позже.";
        public string ConnectionErrorImage => string.Empty;

        /// <summary>
        /// All three transfer switches are constant true in this implementation. The disabled
        /// messages are still exposed for callers that check the switches.
        /// </summary>
        public bool IsPointsTransferEnabled => true;
        public bool IsPointsTransferToLanmerioFundEnabled => true;
        public bool IsPointsTransferToUserEnabled => true;
        public string PointsTransferDisabledMessage => "Перевод баллов временно недоступен";
        public string PointsTransferToLanmerioFundDisabledMessage => "Перевод баллов в фонд временно недоступен";
        public string PointsTransferToUserDisabledMessage => "Перевод баллов участнику временно недоступен";

        /// <summary>
        /// On failure the stored card is left untouched and the error is returned unchanged.
        /// </summary>
        public async Task<Result<LoyaltyCardEntity, DomainError>> GetBalanceAsync(int timeout = 15)
        {
            var result = await Request((ct, token) => _api.Balance(token, ct), timeout).ConfigureAwait(false);
            if (result.IsFailure)
            {
                return Result.Failure<LoyaltyCardEntity, DomainError>(result.Error);
            }

            var balance = result.Value.Map();
            // Updates the stored card in place, or creates one, so fields the balance does not
            // carry, such as Cvc, are kept.
            var card = _userContext.LoyaltyCard ?? new LoyaltyCardEntity();
            // A balance without a card number keeps the number already stored.
            card.CardNumber = balance.CardNumber ?? card.CardNumber;
            card.PointsAmount = balance.PointsAmount;
            card.EPointsAmount = balance.EPointsAmount;
            card.MarksAmount = balance.MarksAmount;
            card.CardStatus = balance.CardStatus;
            // Local time, not UTC, of this refresh.
            card.LastBalanceUpdateTime = DateTime.Now;
            _userContext.LoyaltyCard = card;

            return Result.Success<LoyaltyCardEntity, DomainError>(card);
        }

        public async Task<Result<ExpirationPointsEntity, DomainError>> GetExpirationPointsAndDate(int timeout = 15)
        {
            var result = await Request((ct, token) => _api.ExpirationPoints(token, ct), timeout).ConfigureAwait(false);
            if (result.IsFailure)
            {
                return Result.Failure<ExpirationPointsEntity, DomainError>(result.Error);
            }

            // The points of the nearest date to come, summed.
            var nearest = result.Value
                .Select(dto => dto.Map())
                .Where(e => e.PointType == ExpirationPointType.Points && e.Points > 0 && e.ExpirationDate.Date >= DateTime.Today)
                .GroupBy(e => e.ExpirationDate.Date)
                .OrderBy(g => g.Key)
                .FirstOrDefault();

            // Example: entries for today+2 with 10 and 5 points and today+5 with 7 give today+2
            // with 15. Expired, zero-point or non-Points entries are ignored. If none remain,
            // NoDataError is returned even though the request succeeded.
            if (nearest == null)
            {
                return Result.Failure<ExpirationPointsEntity, DomainError>(new NoDataError());
            }

            return Result.Success<ExpirationPointsEntity, DomainError>(new ExpirationPointsEntity
            {
                PointType = ExpirationPointType.Points,
                ExpirationDate = nearest.Key,
                Points = nearest.Sum(e => e.Points)
            });
        }

        public async Task<Result<DelayedPointsEntity, DomainError>> GetDelayedPoints(int timeout = 15)
        {
            var result = await Request((ct, token) => _api.DelayedPoints(token, ct), timeout).ConfigureAwait(false);
            // A response with no DelayedPoints becomes an entity built from a new
            // default-constructed argument, so callers get a success rather than a null. Errors
            // pass through unchanged.
            return result.Map(dto => dto.DelayedPoints == null ? new DelayedPointsEntity(new()) : dto.Map(), err => err);
        }

        public async Task<Result<LoyaltyProgramSocialStatusResponse, DomainError>> GetSocialStatusAsync(int timeout = 15)
        {
            var result = await Request((ct, token) => _api.SocialStatus(token, ct), timeout).ConfigureAwait(false);
            if (result.IsFailure)
            {
                return Result.Failure<LoyaltyProgramSocialStatusResponse, DomainError>(result.Error);
            }

            var status = result.Value.Map();
            // Replaces the stored segment codes with those of this response. The profile flag is
            // set only when a profile is already loaded.
            _userContext.LoyaltyProgramSegments = status.Segments.Select(s => s.Code).ToList();
            if (_userContext.Profile != null)
            {
                _userContext.Profile.IsConfirmedSocialStatus = status.Value;
            }

            return Result.Success<LoyaltyProgramSocialStatusResponse, DomainError>(status);
        }

        private async Task<Result<T, DomainError>> Request<T>(Func<CancellationToken, string, Task<T>> call, int timeout)
            where T : class
        {
            // The timeout in seconds is handed to ExecuteWithToken through cts.Token, and a
            // timeout of 0 cancels at once. The source is disposed only after the awaited call has
            // returned.
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(timeout));
            var result = await _requestExecutor.ExecuteWithToken((ct, token) => call(ct, (string)token), TokenLevel.L80, cts.Token)
                .ConfigureAwait(false);

            // Errors are converted to DomainError here so every public method can return them
            // directly.
            var mapped = result.Map(dto => dto, err => err.ToBaseDomainError());
            IsConnectionLost = mapped.IsFailure && mapped.Error is ConnectionError;
            return mapped;
        }
    }
}
