using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using DryIoc;
using Lanmerio.Android;
using Lanmerio.Common.SafeEntrance.Managers;
using Xunit;

namespace Lanmerio.Tests.Account
{
    /// <summary>
    /// The app lock's steps: an employee signs in (the "signed in" dialog then offers the lock),
    /// the lock's pages, the PIN typed, and the lock turned off after a test.
    /// </summary>
    internal static class AppLockSteps
    {
        public const string EmployeePhone = "79990000005";

        public static ISafeEntranceManager Lock => TestApp.Container.Resolve<ISafeEntranceManager>();

        /// <summary>
        /// The page the safe entrance screen shows, or null when it is not on top.
        /// </summary>
        public static Fragment Page =>
            AndroidHost.CurrentActivity?.GetType().Name == "SafeEntranceActivity"
                ? ((FragmentActivity)AndroidHost.CurrentActivity).SupportFragmentManager.Fragments.LastOrDefault(f => !f.IsHidden)
                : null;

        public static bool WaitForPage(string name) => TestApp.WaitFor(() => Page?.GetType().Name == name && Page.View != null);

        public static string PageText(int id) => Page.RequireView().FindViewById<TextView>(id).Text;

        /// <summary>
        /// The employee signs in with the SMS code and taps "Продолжить" in the "signed in" dialog:
        /// the offer to turn on the lock opens.
        /// </summary>
        public static void SignInAsEmployee()
        {
            AccountSteps.OpenCodeScreen(EmployeePhone);
            AccountSteps.EnterCode(AccountSteps.SentCode(EmployeePhone));
            Assert.True(AccountSteps.WaitForServer(() => AccountSteps.User.Authorized && AccountSteps.SignedInDialog != null));
            AccountSteps.SignedInDialog.RequireView().FindViewById<Button>(Resource.Id.login_successful_proceed_button).PerformClick();
            Assert.True(WaitForPage("SafeEntranceAskForDeviceSecurityFragment"));
        }

        public static void EnterPin(string pin) =>
            ((EditText)Page.RequireView().FindViewById<ViewGroup>(Resource.Id.safeEntrancePin_input).GetChildAt(0)).Text = pin;

        /// <summary>
        /// The app started anew from the launcher, its task cleared.
        /// </summary>
        public static void Relaunch() =>
            AndroidHost.StartActivity(new Intent(Application.Context, AndroidHost.LauncherActivity).AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask));

        /// <summary>
        /// The lock off, the main screen shown and the user signed out.
        /// </summary>
        public static void TurnOffAndSignOut()
        {
            AndroidHost.OnMainThread(() => Lock.IsSafeEntranceEnabled = false);
            if (AndroidHost.CurrentActivity?.GetType().Name != "MainActivity")
                AndroidHost.StartActivity(new Intent(Application.Context, AndroidHost.LauncherActivity.Assembly.GetType("Lanmerio.Android.MainActivity"))
                    .AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask));
            Assert.True(TestApp.WaitFor(() => TestApp.CurrentScreen() != null));
            AccountSteps.SignOut();
        }
    }
}
