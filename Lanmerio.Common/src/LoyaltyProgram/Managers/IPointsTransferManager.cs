/*
 * Declares the two points transfers, to another member identified by phone number or to the fund,
 * each returning the transfer response or a PointsTransactionError.
 */
using System.Threading.Tasks;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Base.Errors.Custom;
using Lanmerio.Common.LoyaltyProgram.Dtos;

namespace Lanmerio.Common.LoyaltyProgram.Managers
{
    public interface IPointsTransferManager
    {
        Task<Result<PointsTransferResponseDto, PointsTransactionError>> PointsTransferToAnotherUserAsync(long phoneNumber, int amount);

        Task<Result<PointsTransferResponseDto, PointsTransactionError>> PointsTransferToLanmerioFund(int amount);
    }
}
