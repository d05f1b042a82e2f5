/*
 * Implements the platform-independent part of the device service on Xamarin.Essentials and leaves
 * location, application state, notification status and IP lookup to platform subclasses. It
 * persists a generated device identifier and caches the IP address, refreshing that cache on every
 * connectivity change. It also builds version strings labelled with the app and the OS.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Lanmerio.Common.Common
{
	public abstract class BaseDeviceService : IDeviceService
	{
		private const string DefaultIpAddress = "127.0.0.1";
		private const string UdidKey = "udid_key";

		private string _ipAddress;

		protected BaseDeviceService()
		{
			Connectivity.ConnectivityChanged += OnConnectivityChanged;
		}

		public virtual bool IsAndroid => false;
		
		public virtual bool IsiOS => false;
		
		public virtual bool IsHuawei => false;
		
		public string Udid
		{
			get
			{
				// The identifier is created on the first read and reused from preferences
				// afterwards, so it changes only if preferences are cleared.
				var value = Preferences.Get(UdidKey, null);
				if (string.IsNullOrWhiteSpace(value))
				{
					value = Guid.NewGuid().ToString();
					Preferences.Set(UdidKey, value);
				}
				
				return value;
			}
		}

		public string IpAddress
		{
			get
			{
				// Without internet access the loopback default is returned and the cache is left
				// untouched.
				if (!IsNetworkAvailable)
				{
					return DefaultIpAddress;
				}
				
				// The first read with network access fills the cache. A null from GetIpAddress
				// falls back to the default, and the default is then cached as well.
				return _ipAddress ?? (_ipAddress = GetIpAddress() ?? DefaultIpAddress);
			}
		}

		public bool IsNetworkAvailable => Connectivity.NetworkAccess == NetworkAccess.Internet;

		public abstract Task<bool> IsLocationEnabled();

		public abstract Task<ApplicationState> GetApplicationState();
		
		public DevicePlatform Platform => DeviceInfo.Platform;

		public virtual string DeviceVendor => DeviceInfo.Manufacturer;

		public virtual string DeviceModel => DeviceInfo.Model;

		protected abstract string GetIpAddress();

		private void OnConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
		{
			var value = GetIpAddress();
			// Unlike the getter, this path also falls back to the default when the address is
			// blank, not only when it is null.
			_ipAddress = string.IsNullOrWhiteSpace(value) ? DefaultIpAddress : value;
		}

		public string BuildNumberAndOSVersion
		{
			get
			{
				// IsAndroid is false unless a subclass overrides it, so every non-Android platform
				// gets the ios label.
				if (!IsAndroid)
				{
					return "lanmerio/" + AppInfo.VersionString + " ios/" + DeviceInfo.VersionString;
				}
				else
				{
					return "lanmerio/" + AppInfo.BuildString + " android/" + DeviceInfo.VersionString;
				}
			}
		}
		
		public string AppVersionBuildNumberAndOSVersion
		{
			get
			{
				if (!IsAndroid)
				{
					// The iOS form puts the build first with the version in parentheses, while the
					// Android form puts the version first with the build in parentheses.
					return "lanmerio/" + AppInfo.BuildString + " ("+AppInfo.VersionString+")" + " ios/" + DeviceInfo.VersionString;
				}
				else
				{
					return "lanmerio/" + AppInfo.VersionString + " (" + AppInfo.BuildString + ")" + " android/" + DeviceInfo.VersionString;
				}
			}
		}
		
		public string BuildVersion => AppInfo.BuildString;

		public abstract Task<bool> NotificationsEnabled();
	}
}
