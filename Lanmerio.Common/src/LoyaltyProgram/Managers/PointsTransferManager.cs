/*
 * Wraps IPointsTransferService so that each successful transfer is followed by a balance reload
 * through ILoyaltyManager, which stores the new balance in the user context. The transfer result
 * is returned unchanged, whatever the reload yields.
 */
using System.Threading.Tasks;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Base.Errors.Custom;
using Lanmerio.Common.LoyaltyProgram.Dtos;
using Lanmerio.Common.LoyaltyProgram.Services;

namespace Lanmerio.Common.LoyaltyProgram.Managers
{
    /// <summary>
    /// Transfers points and, after a transfer that went through, refreshes the balance.
    /// </summary>
    public class PointsTransferManager : IPointsTransferManager
    {
        private readonly IPointsTransferService _pointsTransferService;
        private readonly ILoyaltyManager _loyaltyManager;

        public PointsTransferManager(IPointsTransferService pointsTransferService, ILoyaltyManager loyaltyManager)
        {
            _pointsTransferService = pointsTransferService;
            _loyaltyManager = loyaltyManager;
        }

        public async Task<Result<PointsTransferResponseDto, PointsTransactionError>> PointsTransferToAnotherUserAsync(long phoneNumber, int amount)
        {
            // The service call starts here, before RefreshBalanceAfter awaits it.
            return await RefreshBalanceAfter(_pointsTransferService.PointsTransferToAnotherUserAsync(phoneNumber, amount));
        }

        public async Task<Result<PointsTransferResponseDto, PointsTransactionError>> PointsTransferToLanmerioFund(int amount)
        {
            return await RefreshBalanceAfter(_pointsTransferService.PointsTransferToLanmerioFund(amount));
        }

        private async Task<Result<PointsTransferResponseDto, PointsTransactionError>> RefreshBalanceAfter(
            Task<Result<PointsTransferResponseDto, PointsTransactionError>> transfer)
        {
            var result = await transfer.ConfigureAwait(false);
            // A transfer counts as done only when the call succeeded and the response Error code
            // is 0; a nonzero code, for example 5, skips the reload. The reload runs with its
            // default 15-second timeout, and its result is ignored.
            if (result.IsSuccess && result.Value.Error == 0)
            {
                await _loyaltyManager.GetBalanceAsync().ConfigureAwait(false);
            }

            return result;
        }
    }
}
