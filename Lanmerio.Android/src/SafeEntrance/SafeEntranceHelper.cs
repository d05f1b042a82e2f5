using System;
using Android.App;

namespace Lanmerio.Android.SafeEntrance
{
    /// <summary>
    /// Opens the safe entrance pages (SafeEntranceActivity). Pages opened from the start screen go
    /// on to the main screen when done; the offer after a login closes back to the screen under it.
    /// </summary>
    internal static class SafeEntranceHelper
    {
        public static void OpenAskForSafeEntrancePageFromSpash(Activity activity) =>
            activity.StartActivity(SafeEntranceActivity.GetIntent(activity, SafeEntranceParameter.SafeEntrancePrompt, openMain: true));

        public static void OpenEnterPinPageFromSplash(Activity activity) =>
            activity.StartActivity(SafeEntranceActivity.GetIntent(activity, SafeEntranceParameter.EnterPinCodePage, openMain: true));

        /// <summary>
        /// onOpened runs once the page is open (or at once without an activity to open it from).
        /// </summary>
        public static void OpenAskForSafeEntrancePageAfterLogin(Activity? activity, Action onOpened)
        {
            activity?.StartActivity(SafeEntranceActivity.GetIntent(activity, SafeEntranceParameter.SafeEntrancePrompt, openMain: false));
            onOpened();
        }
    }
}
