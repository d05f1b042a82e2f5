using System;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Models;

namespace Lanmerio.Common.LoyaltyProgram
{
    /// <summary>
    /// The user's loyalty card: its code, its enrollment (virtual or plastic) and its reissue.
    /// Timeouts are in seconds.
    /// </summary>
    public interface ILoyaltyCardManager
    {
        /// <summary>
        /// Fires when a reload brought a new card code.
        /// </summary>
        IObservable<Unit> CodeUpdatedCommand { get; }

        Task<Result<LoyaltyCardEntity, DomainError>> GetLoyaltyCard(CancellationToken cancellationToken, bool forceReload, int timeoutInSeconds = 15);

        Task<Result<LoyaltyCardEntity, DomainError>> GetLoyaltyCard(bool forceUpdate = false, int timeoutInSeconds = 15);

        Task<LoyaltyCardState> GetCardState();

        /// <summary>
        /// True when the user agreed to the loyalty program but has no card yet, so a virtual one
        /// is issued without asking.
        /// </summary>
        Task<bool> IsCardSilentRolloutNeeded();

        Task<Result<LoyaltyEnrollmentModel, DomainError>> EnrollVirtualCard();

        Task<Result<LoyaltyEnrollmentModel, DomainError>> EnrollPlasticCard(LoyaltyCardEntity card);

        /// <summary>
        /// Blocks the current card and issues a new one: the plastic card given, or a virtual one
        /// when no number is given.
        /// </summary>
        Task<Result<Unit, DomainError>> BlockAndReissueCardAsync(string cardNumber = null, string cardCvc = null);
    }
}
