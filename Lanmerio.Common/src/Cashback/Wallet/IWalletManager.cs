/*
 * Loyalty and cashback QR actions, each answering only true or false.
 */
using System.Threading.Tasks;

namespace Lanmerio.Common.Cashback.Wallet
{
    public interface IWalletManager
    {
        Task<bool> CanAddLoyaltyQr();
        Task<bool> AddLoyaltyQr();
        Task<bool> AddCashbackQr();
    }
}
