/*
 * Device and platform facts: OS and vendor checks, identifiers, network state and version strings,
 * plus async queries for location, notification settings and whether the app is active.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Lanmerio.Common.Common
{
    public interface IDeviceService
    {
        bool IsAndroid { get; }

        bool IsiOS { get; }

        bool IsHuawei { get; }

        string Udid { get; }

        string IpAddress { get; }

        bool IsNetworkAvailable { get; }

        DevicePlatform Platform { get; }

        string DeviceVendor { get; }

        string DeviceModel { get; }

        string BuildNumberAndOSVersion { get; }

        string AppVersionBuildNumberAndOSVersion { get; }

        string BuildVersion { get; }

        Task<bool> IsLocationEnabled();

        Task<ApplicationState> GetApplicationState();

        Task<bool> NotificationsEnabled();
    }
}
