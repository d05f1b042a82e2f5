/*
 * Asks for background location access behind a disclosure dialog. The user must first answer yes
 * to the disclosure. On Android 11 and later, foreground location must be granted before always-on
 * access is requested. Whenever access ends up refused and the system allows a rationale, the
 * disclosure is shown again with a settings button.
 */
using System.Threading.Tasks;
using Android;
using Android.OS;
using Lanmerio.Common.Common;
using Lanmerio.Common.Extensions;
using Xamarin.Essentials;
using static Xamarin.Essentials.Permissions;

namespace Lanmerio.Android.Common
{
    public class DefaultLocationPermissionManager : BaseLocationPermissionManager
    {
        const string DisclosureText = "Разрешите доступ к вашему местоположению в любом режиме для поиска ближайшего магазина ВИТРИНА.\n\nПриложение будет использовать ваше местоположение в фоновом режиме.";
            
        private readonly IInfoMessageService _messageService;

        public DefaultLocationPermissionManager(IApplicationSettings applicationSettings, IInfoMessageService infoMessageService) : base(applicationSettings) {
            _messageService = infoMessageService;
        }

        protected override async Task<PermissionStatus> RequestInternal()
        {
            // A null result, such as a dismissed dialog, is treated the same as No.
            var button = await _messageService.ShowAlertAsync(string.Empty, DisclosureText, AlertButtons.YesNo);
            if (button?.Type != ActionType.Yes) {
                return PermissionStatus.Denied;
            }
            // BuildVersionCodes.R is Android 11 (API 30), where foreground access has to come
            // first.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.R) {
                var status = await PermissionExtensions.RequestAsync<LocationWhenInUse>();
                if (status != PermissionStatus.Granted) {
                    var shouldShowRationale = await PermissionExtensions.ShouldShowRationale<LocationWhenInUse>();
                    if (shouldShowRationale) {
                        await _messageService.ShowAlertAsync(string.Empty, DisclosureText, new[] { AlertButtons.Settings });
                    }
                    return PermissionStatus.Denied;
                }
            }
                    
            var result = await PermissionExtensions.RequestAsync<LocationAlways>();
            if (result != PermissionStatus.Granted) {
                // After a refused request the current status is read again, so the value returned
                // reflects the actual state and not only the request's answer.
                result = await PermissionExtensions.CheckAsyncSafe<LocationAlways>();
            }
            
            if (result != PermissionStatus.Granted) {
                var shouldShowRationale = await PermissionExtensions.ShouldShowRationale<LocationAlways>();
                if (shouldShowRationale) {
                    await _messageService.ShowAlertAsync(string.Empty, DisclosureText, new[] { AlertButtons.Settings });
                }
            }

            // Returns Granted, or whatever status the re-check reported.
            return result;
        }
    }
}
