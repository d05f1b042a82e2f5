/*
 * Holds one shared string constant that serves as a preferences key.
 */
namespace Lanmerio.Common.Common
{
	public class AppConstants
	{
		public const string USER_CONTEXT_PREFERENCES_KEY = "UserContextPreferences";
	}
}
