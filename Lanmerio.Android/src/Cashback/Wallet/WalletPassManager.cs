using System.IO;
using System.Threading.Tasks;
using Android.Content;
using Lanmerio.Common.Cashback.Wallet;

namespace Lanmerio.Android.Cashback.Wallet
{
    /// <summary>
    /// Android adds a pass by opening its link (Google Wallet); the iOS calls do nothing here.
    /// </summary>
    internal class WalletPassManager : IWalletPassManager
    {
        public Task<bool> LoyaltyQrPassCheckiOS() => Task.FromResult(false);

        public Task<bool> AddPassAndroid(string addUrl)
        {
            if (string.IsNullOrWhiteSpace(addUrl))
            {
                return Task.FromResult(false);
            }

            var intent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(addUrl));
            intent.AddFlags(ActivityFlags.NewTask);
            global::Android.App.Application.Context.StartActivity(intent);
            return Task.FromResult(true);
        }

        public Task<bool> AddPassiOS(Stream passFile) => Task.FromResult(false);
    }
}
