/*
 * Decides whether the device can add a loyalty QR pass to its wallet and adds loyalty or cashback
 * QR passes to it. The platform is read from Xamarin.Essentials DeviceInfo. On Android the wallet
 * service returns an add URL, and on iOS a file stream; either is handed to the pass manager. Both
 * Add methods go through SaveToWallet, which takes two request factories so that only the request
 * for the current platform is sent.
 */
using System;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Cashback.Wallet.DTO;
using Lanmerio.Common.Common;
using CSharpFunctionalExtensions;
using Xamarin.Essentials;

namespace Lanmerio.Common.Cashback.Wallet
{
    public class WalletManager : IWalletManager
    {
        private readonly IWalletPassManager _walletPassManager;
        private readonly IWalletService _walletService;
        private readonly IDeviceService _deviceService;

        public WalletManager(IWalletPassManager walletPassManager, IWalletService walletService,
            IDeviceService deviceService)
        {
            _walletPassManager = walletPassManager;
            _walletService = walletService;
            _deviceService = deviceService;
        }

        public async Task<bool> CanAddLoyaltyQr()
        {
            // Huawei Android devices skip this branch, are not iOS, and so fall through to false.
            if (DeviceInfo.Platform == DevicePlatform.Android && !_deviceService.IsHuawei)
            {
                var result = await _walletService.LoyaltyQrPassCheckAndroid();
                // A failed check counts as allowed: only a successful response with CanAdd false
                // returns false.
                return !result.IsSuccess || result.Value.CanAdd;
            }
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                // On iOS the check goes to the pass manager, and no wallet service request is
                // made.
                return await _walletPassManager.LoyaltyQrPassCheckiOS();
            }
            return false;
        }
        
        public async Task<bool> AddLoyaltyQr()
        {
            return await SaveToWallet(() => _walletService.LoyaltyQrPassAndroid(), () => _walletService.LoyaltyQrPassiOS());
        }
        
        public async Task<bool> AddCashbackQr()
        {
            return await SaveToWallet(() => _walletService.CashbackQrPassAndroid(), () => _walletService.CashbackQrPassiOS());
        }

        /// <summary>
        /// The factories defer the requests; passing finished tasks instead would send both the
        /// Android and the iOS request.
        /// </summary>
        private async Task<bool> SaveToWallet(Func<Task<Result<PassAndroidDTO, DomainError>>> androidPassRequestFactory,
            Func<Task<Result<PassiOSDTO, DomainError>>> iOSPassRequestFactory)
        {
            bool added = false;
            // Unlike CanAddLoyaltyQr, there is no Huawei check here, so Huawei Android devices
            // still request and add a pass.
            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                var passAndroidResult = await androidPassRequestFactory();
                // A failed request or a null or empty add URL leaves added false, and the pass
                // manager is not called.
                if (passAndroidResult.IsSuccess && !string.IsNullOrEmpty(passAndroidResult.Value.AddUrl))
                {
                    added = await _walletPassManager.AddPassAndroid(passAndroidResult.Value.AddUrl);
                }
            }
            else if(DeviceInfo.Platform == DevicePlatform.iOS)
            {
                var passiOSResult = await iOSPassRequestFactory();
                if (passiOSResult.IsSuccess && passiOSResult.Value.FileStream != null)
                {
                    added = await _walletPassManager.AddPassiOS(passiOSResult.Value.FileStream);
                }
            }

            // Returns false on an unsupported platform, on a failed or empty response, or when the
            // pass manager reports that the pass was not added.
            return added;
        }
    }
}
