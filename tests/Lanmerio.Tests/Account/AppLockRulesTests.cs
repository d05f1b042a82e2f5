/*
 * Checks the app-lock rules from two entry points: the profile's safe-entrance switch and the
 * offer shown after an employee signs in. The first test turns the switch on and sees a mismatched
 * repeat refused, with the pin flow starting over. It then sets a matching pin, turns the lock off
 * and relaunches straight into the main screen. The second test declines the offer, relaunches,
 * sees the offer again and stays signed in. Each test turns the lock off and signs out in finally,
 * so the lock state does not carry into the next test.
 */
using Android.App;
using Android.Widget;
using Lanmerio.Android;
using Xunit;

namespace Lanmerio.Tests.Account
{
    public class AppLockRulesTests
    {
        [Fact]
        public void TheProfilesSwitch_SetsAPin_RefusingAMismatchedRepeat_AndTurnsTheLockOff()
        {
            try
            {
                AccountSteps.SignIn();
                AccountSteps.OpenProfile().RequireView().FindViewById(Resource.Id.ncv_safe_entrance).PerformClick();
                Assert.True(TestApp.WaitFor(() => TestApp.CurrentScreen().GetType().Name == "SafeEntranceFragment"));
                var lockSwitch = TestApp.CurrentScreen().RequireView().FindViewById<Switch>(Resource.Id.safe_entrance_switch);
                Assert.False(lockSwitch.Checked);
                lockSwitch.Checked = true;
                // Checking the switch alone opens the pin screen; the wait also requires its view
                // to exist before it is searched.
                Assert.True(TestApp.WaitFor(() => TestApp.CurrentScreen().GetType().Name == "SafeEntrancePinFragment" && TestApp.CurrentScreen().View != null));
                var page = TestApp.CurrentScreen().RequireView();
                string Text(int id) => page.FindViewById<TextView>(id).Text;
                // The pin input is a view group whose first child is the edit text. Writing a
                // four-digit pin there is enough to submit it, as the waits that follow show.
                void Enter(string pin) => ((EditText)page.FindViewById<global::Android.Views.ViewGroup>(Resource.Id.safeEntrancePin_input).GetChildAt(0)).Text = pin;

                Enter("1111");
                Assert.True(TestApp.WaitFor(() => Text(Resource.Id.safeEntrancePin_message) == "Повторите код"));
                Enter("2222");
                // A mismatched repeat shows an error and sends the flow back to the first prompt,
                // with the lock still off.
                Assert.True(TestApp.WaitFor(() => Text(Resource.Id.safeEntrancePin_error) == "Коды не совпадают"));
                Assert.Equal("Придумайте код из 4 цифр", Text(Resource.Id.safeEntrancePin_message));
                Assert.False(AppLockSteps.Lock.IsSafeEntranceEnabled);

                Enter("3333");
                // Both entries go in without a wait between them, and the second is taken as the
                // repeat.
                Enter("3333");
                Assert.True(TestApp.WaitFor(() => TestApp.CurrentScreen().GetType().Name == "SafeEntranceFragment" && TestApp.CurrentScreen().View != null));
                // The switch is looked up again on the screen shown after the pin is set, rather
                // than reusing the reference from before.
                lockSwitch = TestApp.CurrentScreen().RequireView().FindViewById<Switch>(Resource.Id.safe_entrance_switch);
                Assert.True(TestApp.WaitFor(() => lockSwitch.Checked));
                Assert.True(AppLockSteps.Lock.IsSafeEntranceEnabled);

                lockSwitch.Checked = false;
                Assert.True(TestApp.WaitFor(() => !AppLockSteps.Lock.IsSafeEntranceEnabled));
                // Turning the lock off also drops the pin, so the old code no longer passes.
                Assert.False(AppLockSteps.Lock.CheckPin("3333"));
                AppLockSteps.Relaunch();
                // With the lock off, a relaunch lands in MainActivity with no pin screen.
                Assert.True(TestApp.WaitFor(() => AndroidHost.CurrentActivity.GetType().Name == "MainActivity" && TestApp.CurrentScreen() != null));
            }
            finally
            {
                AppLockSteps.TurnOffAndSignOut();
            }
        }

        [Fact]
        public void AnEmployeeWhoDeclinesTheOffer_GoesOnUnlocked_AndIsOfferedItAgainAtTheNextStart()
        {
            try
            {
                AppLockSteps.SignInAsEmployee();
                // Page is the offer shown after an employee signs in; its skip button declines the
                // offer.
                AppLockSteps.Page.RequireView().FindViewById<Button>(Resource.Id.safeEntranceAsk_skipButton).PerformClick();
                Assert.True(TestApp.WaitFor(() => AndroidHost.CurrentActivity.GetType().Name == "MainActivity" && TestApp.CurrentScreen() != null));
                Assert.False(AppLockSteps.Lock.IsSafeEntranceEnabled);

                AppLockSteps.Relaunch();
                // Declining is not remembered: the offer comes back after a relaunch.
                Assert.True(AppLockSteps.WaitForPage("SafeEntranceAskForDeviceSecurityFragment"));
                Assert.Equal("Не сейчас", AppLockSteps.PageText(Resource.Id.safeEntranceAsk_skipButton));
                AppLockSteps.Page.RequireView().FindViewById<Button>(Resource.Id.safeEntranceAsk_skipButton).PerformClick();
                Assert.True(TestApp.WaitFor(() => AndroidHost.CurrentActivity.GetType().Name == "MainActivity" && TestApp.CurrentScreen() != null));
                // Declining twice still leaves the user signed in.
                Assert.True(AccountSteps.User.Authorized);
            }
            finally
            {
                AppLockSteps.TurnOffAndSignOut();
            }
        }
    }
}
