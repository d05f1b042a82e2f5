/*
 * Refit interface for the wallet pass endpoints. The Android calls return JSON DTOs, while the iOS
 * calls return the raw pass file as a stream.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Cashback.Wallet.DTO;
using Refit;

namespace Lanmerio.Common.Cashback.Wallet
{
    /// <summary>
    /// Wallet passes of the loyalty and cashback QR codes; the user's L80 token goes in the
    /// Authorization header.
    /// </summary>
    public interface IWalletApi
    {
        /// <summary>
        /// Only the loyalty pass has an Android check call; the cashback pass has none.
        /// </summary>
        [Get("/wallet/loyalty/android/check")]
        Task<PassCheckAndroidDTO> LoyaltyQrPassCheckAndroid([Header("Authorization")] string token, CancellationToken cancellationToken = default);

        [Get("/wallet/loyalty/android")]
        Task<PassAndroidDTO> LoyaltyQrPassAndroid([Header("Authorization")] string token, CancellationToken cancellationToken = default);

        /// <summary>
        /// The response body comes back unparsed, and WalletService wraps the stream in PassiOSDTO.
        /// </summary>
        [Get("/wallet/loyalty/ios")]
        Task<Stream> LoyaltyQrPassiOS([Header("Authorization")] string token, CancellationToken cancellationToken = default);

        [Get("/wallet/cashback/android")]
        Task<PassAndroidDTO> CashbackQrPassAndroid([Header("Authorization")] string token, CancellationToken cancellationToken = default);

        [Get("/wallet/cashback/ios")]
        Task<Stream> CashbackQrPassiOS([Header("Authorization")] string token, CancellationToken cancellationToken = default);
    }
}
