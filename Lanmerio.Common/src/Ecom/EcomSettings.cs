/*
 * Persists the online cart flag in device preferences, defaulting to false when it was never set.
 */
using Xamarin.Essentials;

namespace Lanmerio.Common.Ecom
{
	public class EcomSettings : IEcomSettings
	{
		public bool CartOnline
		{
			get => Preferences.Get("CartOnline", false);
			set => Preferences.Set("CartOnline", value);
		}
	}
}
