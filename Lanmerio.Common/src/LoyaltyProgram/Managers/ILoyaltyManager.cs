using System.Threading.Tasks;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.LoyaltyProgram.Models;

namespace Lanmerio.Common.LoyaltyProgram.Managers
{
    /// <summary>
    /// The user's loyalty balance, expiring and delayed points, and the state of the loyalty
    /// server as the screens show it. Timeouts are in seconds.
    /// </summary>
    public interface ILoyaltyManager
    {
        bool IsConnectionLost { get; }
        string ConnectionErrorText { get; }
        string ConnectionErrorImage { get; }

        bool IsPointsTransferEnabled { get; }
        bool IsPointsTransferToLanmerioFundEnabled { get; }
        bool IsPointsTransferToUserEnabled { get; }
        string PointsTransferDisabledMessage { get; }
        string PointsTransferToLanmerioFundDisabledMessage { get; }
        string PointsTransferToUserDisabledMessage { get; }

        Task<Result<LoyaltyCardEntity, DomainError>> GetBalanceAsync(int timeout = 15);

        /// <summary>
        /// The nearest batch of points to expire.
        /// </summary>
        Task<Result<ExpirationPointsEntity, DomainError>> GetExpirationPointsAndDate(int timeout = 15);

        Task<Result<DelayedPointsEntity, DomainError>> GetDelayedPoints(int timeout = 15);

        /// <summary>
        /// The user's social status: whether it is confirmed, and the loyalty segments it puts the
        /// user in. The user's profile and segments take them.
        /// </summary>
        Task<Result<LoyaltyProgramSocialStatusResponse, DomainError>> GetSocialStatusAsync(int timeout = 15);
    }
}
