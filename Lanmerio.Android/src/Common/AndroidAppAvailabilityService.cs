/*
 * Reports whether the package named in the code is installed and launchable, by asking the package
 * manager for its launch intent. A missing package manager counts as unavailable.
 */
using Android.App;
using Lanmerio.Common.Common;

namespace Lanmerio.Android.Common
{
    public class AndroidAppAvailabilityService : IAppAvailabilityService
    {
        bool IAppAvailabilityService.MirPayAvailable =>
            Application.Context.PackageManager?.GetLaunchIntentForPackage("ru.nspk.mirpay") is not null;
    }
}
