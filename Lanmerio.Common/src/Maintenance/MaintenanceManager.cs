/*
 * Decides when to show the maintenance screen by syncing the app config on each resume and in
 * CheckMaintenance. The _isUnderMaintenance flag is set when the screen is requested and cleared
 * only by CheckMaintenance, so resume checks stay silent until that call sees the block lifted.
 * Warnings are limited to one per day through a stored UTC timestamp, which Start clears.
 */
using System;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.AppConfigError;
using Lanmerio.Common.Common;
using Lanmerio.Common.Vpn;
using AsyncAwaitBestPractices;
using Xamarin.Essentials;

namespace Lanmerio.Common.Maintenance
{
    public class MaintenanceManager : IMaintenanceManager, IApplicationStateObserver
    {
        private const string LastWarningMessageTime = "last_warning_message_time";

        private readonly IAdminContext _adminContext;
        private readonly IInfoMessageService _infoMessageService;
        private readonly IVpnChecker _vpnChecker;
        private bool _isUnderMaintenance;

        public MaintenanceManager(IAdminContext adminContext, IInfoMessageService infoMessageService, IVpnChecker vpnChecker)
        {
            _adminContext = adminContext;
            _infoMessageService = infoMessageService;
            _vpnChecker = vpnChecker;
        }

        public void Start()
        {
            // Clearing the stored time lets the first warning after Start show, whenever the last
            // one appeared.
            Preferences.Clear(LastWarningMessageTime);
        }

        public void OnResumed()
        {
            CheckMaintenanceOnResume().SafeFireAndForget();
        }

        public void OnPaused()
        {
        }

        public async Task<bool> CheckMaintenance()
        {
            // Returns true for blocking statuses and also for a failed sync, so callers treat an
            // unreachable config as maintenance.
            var result = await _adminContext.SyncAppConfig();

            if (result.IsSuccess)
            {
                if (result.Value.MaintenanceStatus == MaintenanceType.Disabled
                    || result.Value.MaintenanceStatus == MaintenanceType.Warning)
                {
                    _isUnderMaintenance = false;
                    return false;
                }
            }
            return true;
        }

        private async Task CheckMaintenanceOnResume()
        {
            // Skips the sync while the screen has already been requested, so repeated resumes do
            // not open it again.
            if (_isUnderMaintenance)
            {
                return;
            }

            var result = await _adminContext.SyncAppConfig();
            // The VPN checker receives every sync result, failed ones included, before the
            // maintenance status is examined.
            _vpnChecker.CheckAppConfigResultAndShowVpnScreen(result);
            if (result.IsSuccess && result.Value.MaintenanceStatus != MaintenanceType.Disabled)
            {
                if (result.Value.MaintenanceStatus == MaintenanceType.DelayedBlocking)
                {
                    // A missing key yields DateTime.MinValue, so the gap exceeds 30 minutes and
                    // the screen shows.
                    var lastUserActivityTime = Preferences.Get("last_user_activity_time", DateTime.MinValue);
                    if (DateTime.UtcNow - lastUserActivityTime > TimeSpan.FromMinutes(30))
                    {
                        _isUnderMaintenance = true;
                        OnMaintenanceRequired();
                    }
                }
                else if (result.Value.MaintenanceStatus == MaintenanceType.InstantBlocking)
                {
                    _isUnderMaintenance = true;
                    OnMaintenanceRequired();
                }
                else
                {
                    // Covers Warning and any other status that is not Disabled, at most once per
                    // day. For example, a warning at 10:00 UTC blocks another until after 10:00
                    // UTC the next day.
                    var lastWarningMessageTime = Preferences.Get(LastWarningMessageTime, DateTime.MinValue);
                    if (DateTime.UtcNow - lastWarningMessageTime > TimeSpan.FromDays(1))
                    {
                        _isUnderMaintenance = true;
                        Preferences.Set(LastWarningMessageTime, DateTime.UtcNow);
                        OnMaintenanceRequired();
                    }
                }
            }
        }

        private void OnMaintenanceRequired()
        {
            _infoMessageService.ShowMaintenanceScreen(new MaintenanceViewModel.Parameter());
        }
    }
}
