/*
 * Follows the lock from the offer to its use. An employee accepts the offer after signing in, sets
 * a pin by entering it twice, and lands in MainActivity with the lock on. A relaunch then asks for
 * the pin, keeps SafeEntranceActivity open after a wrong one, and lets the user in with the right
 * one. Signing out afterwards turns the lock off.
 */
using Android.App;
using Android.Widget;
using Lanmerio.Android;
using Xunit;

namespace Lanmerio.Tests.Account
{
    public class AppLockTests
    {
        [Fact]
        public void TheSignedInDialogsOffer_SetsAPin_TheNextStartAsksForIt_RefusingAWrongOne_AndSigningOutTurnsItOff()
        {
            try
            {
                AppLockSteps.SignInAsEmployee();
                Assert.Equal("Безопасный вход", AppLockSteps.PageText(Resource.Id.safeEntranceAsk_title));
                AppLockSteps.Page.RequireView().FindViewById<Button>(Resource.Id.safeEntranceAsk_setPinButton).PerformClick();
                Assert.True(AppLockSteps.WaitForPage("SafeEntrancePinFragment"));
                Assert.Equal("Придумайте код из 4 цифр", AppLockSteps.PageText(Resource.Id.safeEntrancePin_message));
                AppLockSteps.EnterPin("2468");
                Assert.True(TestApp.WaitFor(() => AppLockSteps.PageText(Resource.Id.safeEntrancePin_message) == "Повторите код"));
                // The same pin entered twice completes setup and goes straight to MainActivity.
                AppLockSteps.EnterPin("2468");
                Assert.True(TestApp.WaitFor(() => AndroidHost.CurrentActivity.GetType().Name == "MainActivity" && TestApp.CurrentScreen() != null));
                Assert.True(AppLockSteps.Lock.IsSafeEntranceEnabled);

                AppLockSteps.Relaunch();
                Assert.True(AppLockSteps.WaitForPage("SafeEntrancePinFragment"));
                Assert.Equal("Введите код для входа", AppLockSteps.PageText(Resource.Id.safeEntrancePin_message));
                AppLockSteps.EnterPin("1357");
                Assert.True(TestApp.WaitFor(() => AppLockSteps.PageText(Resource.Id.safeEntrancePin_error) == "Неверный код. Попробуйте еще раз"));
                // A wrong pin keeps the user in SafeEntranceActivity with an error shown.
                Assert.Equal("SafeEntranceActivity", AndroidHost.CurrentActivity.GetType().Name);

                AppLockSteps.EnterPin("2468");
                Assert.True(TestApp.WaitFor(() => AndroidHost.CurrentActivity.GetType().Name == "MainActivity" && TestApp.CurrentScreen() != null));
                Assert.True(AccountSteps.User.Authorized);

                AccountSteps.SignOut();
                Assert.False(AppLockSteps.Lock.IsSafeEntranceEnabled);
            }
            finally
            {
                // Runs even if an assert fails, so the lock is off for later tests.
                AppLockSteps.TurnOffAndSignOut();
            }
        }
    }
}
