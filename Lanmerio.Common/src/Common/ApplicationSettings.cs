/*
 * Stores two one-time flags, whether employee onboarding and the location dialog have been shown,
 * in a named Xamarin.Essentials preferences store. Each flag reads false until it is set. Reset
 * clears that whole named store, so both flags read false again afterwards.
 */
using Xamarin.Essentials;

namespace Lanmerio.Common.Common
{
	public class ApplicationSettings : IApplicationSettings
	{
		private const string PREFERENCES_NAME = "ApplicationSharedPreferences";
		
		private const string IS_EMPLOYEE_ONBOARDING_SHOWED_KEY = "IsEmployeeOnboardingShowed";
		public bool IsEmployeeOnboardingShowed
		{
			get => Preferences.Get(IS_EMPLOYEE_ONBOARDING_SHOWED_KEY, false, PREFERENCES_NAME);
			set => Preferences.Set(IS_EMPLOYEE_ONBOARDING_SHOWED_KEY, value, PREFERENCES_NAME);
		}
		
		private const string IS_LOCATION_DIALOG_SHOWED_KEY = "IsLocationDialogShown";
		public bool IsLocationDialogShown
		{
			get => Preferences.Get(IS_LOCATION_DIALOG_SHOWED_KEY, false, PREFERENCES_NAME);
			set => Preferences.Set(IS_LOCATION_DIALOG_SHOWED_KEY, value, PREFERENCES_NAME);

		}

		public void Reset()
		{
			Preferences.Clear(PREFERENCES_NAME);
		}
	}
}
