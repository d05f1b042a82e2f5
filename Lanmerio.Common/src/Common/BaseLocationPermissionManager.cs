/*
 * Asks for background (LocationAlways) permission only while the stored IsLocationDialogShown flag
 * is false, and leaves the platform request to the subclass through RequestInternal. Later calls
 * only report the checked status.
 */
using System.Threading.Tasks;
using Lanmerio.Common.Common;
using Lanmerio.Common.Extensions;
using Xamarin.Essentials;
using static Xamarin.Essentials.Permissions;

namespace Lanmerio.Common.Common
{
    public abstract class BaseLocationPermissionManager : ILocationPermissionManager
    {
        private readonly IApplicationSettings _applicationSettings;

        protected BaseLocationPermissionManager(IApplicationSettings applicationSettings)
        {
            _applicationSettings = applicationSettings;
        }

        /// <summary>
        /// The flag is set before RequestInternal is awaited, so a declined or failed request is
        /// not repeated. An already Granted status never sets the flag.
        /// </summary>
        public async Task<PermissionStatus> RequestBackgroundPermission()
        {
            var status = await PermissionExtensions.CheckAsyncSafe<LocationAlways>();
            if (status != PermissionStatus.Granted && !_applicationSettings.IsLocationDialogShown)
            {
                _applicationSettings.IsLocationDialogShown = true;
                return await RequestInternal();
            }

            return status;
        }

        protected abstract Task<PermissionStatus> RequestInternal();
    }
}
