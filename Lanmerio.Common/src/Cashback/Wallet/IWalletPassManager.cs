using System.IO;
using System.Threading.Tasks;

namespace Lanmerio.Common.Cashback.Wallet
{
    /// <summary>
    /// The platform's wallet app; each method tells whether the pass was handed over.
    /// </summary>
    public interface IWalletPassManager
    {
        Task<bool> LoyaltyQrPassCheckiOS();
        Task<bool> AddPassAndroid(string addUrl);
        Task<bool> AddPassiOS(Stream passFile);
    }
}
