/*
 * Wallet pass requests that report errors as DomainError results; the iOS members return the pass
 * stream wrapped in PassiOSDTO rather than a parsed DTO.
 */
using System.Threading.Tasks;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Cashback.Wallet.DTO;

namespace Lanmerio.Common.Cashback.Wallet
{
    public interface IWalletService
    {
        Task<Result<PassCheckAndroidDTO, DomainError>> LoyaltyQrPassCheckAndroid();
        Task<Result<PassAndroidDTO, DomainError>> LoyaltyQrPassAndroid();
        Task<Result<PassiOSDTO, DomainError>> LoyaltyQrPassiOS();
        Task<Result<PassAndroidDTO, DomainError>> CashbackQrPassAndroid();
        Task<Result<PassiOSDTO, DomainError>> CashbackQrPassiOS();
    }
}
