/*
 * Supplies the Android answers for the shared device service: whether the app is in the
 * foreground, whether location and notifications are enabled, a display name for the device, and a
 * local IP address. Each async member works out its answer synchronously and wraps it in a
 * completed task. The IP lookup tries the Wi-Fi connection info first and falls back to resolving
 * the host name through DNS.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.Locations;
using Android.Net.Wifi;
using Android.OS;
using Android.Provider;
using AndroidX.AppCompat.App;
using AndroidX.Core.App;
using AndroidX.Core.Location;
using AndroidX.Lifecycle;
using Lanmerio.Common.Common;
using ActivityState = AndroidX.Lifecycle.Lifecycle.State;

namespace Lanmerio.Android.Common
{
    public class AndroidDeviceService : BaseDeviceService
    {
        public override bool IsAndroid => true;

        public override Task<ApplicationState> GetApplicationState()
        {
            var activity = Xamarin.Essentials.Platform.CurrentActivity;
            // The current activity is treated as background when it isn't an AppCompatActivity, or
            // when there is no current activity, because only such activities expose the lifecycle
            // checked below.
            if (!(activity is AppCompatActivity appCompatActivity)) {
                return Task.FromResult(ApplicationState.Background);
            }

            var lifecycleOwner = (ILifecycleOwner)appCompatActivity;
            // An activity that is Started or Resumed counts as visible. Created, Initialized or
            // Destroyed report background.
            var hasVisibleActivity = lifecycleOwner.Lifecycle.CurrentState.IsAtLeast(ActivityState.Started);
            if (hasVisibleActivity) {
                return Task.FromResult(ApplicationState.Active);
            }

            return Task.FromResult(ApplicationState.Background);
        }

        public override Task<bool> IsLocationEnabled()
        {
            var context = Application.Context;
            var manager = LocationManager.FromContext(context);
            var isLocationEnabled = LocationManagerCompat.IsLocationEnabled(manager);
            return Task.FromResult(isLocationEnabled);
        }
        
        public override string DeviceModel
        {
            get
            {
                string model;
                try {
                    var manufacturer = Build.Manufacturer;
                    var name = Build.Model;
                    // This keeps the brand from being written twice. With manufacturer "Acme" and
                    // model "Acme X1" the result is "Acme X1". With model "X1" the result is "Acme
                    // X1". The check ignores case.
                    if (name.StartsWith(manufacturer, StringComparison.OrdinalIgnoreCase)) {
                        model = name;
                    }
                    else {
                        model = manufacturer + " " + name;
                    }
                } catch {
                    // Any exception while reading the build properties, such as a null model,
                    // gives this fixed text.
                    model = "Unknown android device";
                }

                return model;
            }
        }
        
        public override Task<bool> NotificationsEnabled()
        {
            var context = Application.Context;
            // Without Play Services this method reports notifications as disabled, whatever the
            // system setting says. The error text is not used.
            var isPlayServicesAvailable = Helpers.GooglePlayHelper.PlayServicesAvailable(context, out string errorString);
            if (!isPlayServicesAvailable) {
                return Task.FromResult(false);
            }

            var areNotificationsEnabled = NotificationManagerCompat.From(context).AreNotificationsEnabled();
            return Task.FromResult(areNotificationsEnabled);
        }

        protected override string GetIpAddress()
        {
            try {
                var wifiManager = WifiManager.FromContext(Application.Context);
                var connectionInfo = wifiManager?.ConnectionInfo;
                if (connectionInfo != null && wifiManager.IsWifiEnabled) {
                    // Check to make sure Wifi is on, but otherwise take whatever connection source as the IP.
                    var ipAddress = connectionInfo.IpAddress;                    
                    return ((ipAddress & 0xff) + "." + (ipAddress >> 8 & 0xff) + "." + (ipAddress >> 16 & 0xff) + "." + (ipAddress >> 24 & 0xff));
                }

                // This runs when Wi-Fi is off or its info is missing. The first IPv4 address of
                // the host wins. Otherwise the first address of any family is used, or null when
                // none resolve.
                IPAddress[] localIps = Dns.GetHostAddresses(Dns.GetHostName());
                foreach (var ip in localIps) {
                    if (ip.AddressFamily == AddressFamily.InterNetwork) {
                        return ip.ToString();
                    }
                }

                return localIps.FirstOrDefault()?.ToString();
            }
            catch (Exception) {
            }

            // This is reached only after an exception has been swallowed.
            return null;
        }
    }
}
