using System;
using Android.App;
using Android.Content;

namespace Lanmerio.Android.SafeEntrance
{
    /// <summary>
    /// Opens the safe entrance pages. The parts hold no PIN or safe entrance page, so each of
    /// these goes on to the main screen.
    /// </summary>
    internal static class SafeEntranceHelper
    {
        public static void OpenAskForSafeEntrancePageFromSpash(Activity activity) => OpenMain(activity);

        public static void OpenEnterPinPageFromSplash(Activity activity) => OpenMain(activity);

        public static void OpenAskForSafeEntrancePageAfterLogin(Activity? activity, Action onOpened) => onOpened();

        private static void OpenMain(Activity activity)
        {
            var intent = new Intent(activity, typeof(MainActivity));
            intent.AddFlags(ActivityFlags.ClearTop);
            intent.AddFlags(ActivityFlags.NewTask);
            activity.StartActivity(intent);
        }
    }
}
