using System.Reflection;
using Android.App;
using Android.Widget;
using Lanmerio.Android;
using Lanmerio.Backend;
using Lanmerio.Tests.Account;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Lanmerio.Tests.Shell
{
    /// <summary>
    /// Steps the shell's tests share: the server's refusals, the app sent to the background and back,
    /// a phone sent from the sign-in sheet.
    /// </summary>
    internal static class ShellSteps
    {
        public static AccessState Access
        {
            get
            {
                _ = TestApp.Container;
                return TestApp.Server.App.Services.GetRequiredService<AccessState>();
            }
        }

        /// <summary>
        /// The user leaves the app (home button) and comes back to it: the activity on top is paused and
        /// stopped, then restarted and resumed, as Android does.
        /// </summary>
        public static void LeaveAndReturn()
        {
            var activity = AndroidHost.CurrentActivity;
            AndroidHost.OnMainThread(() =>
            {
                foreach (var step in new[] { "PerformPause", "PerformStop", "PerformRestart", "PerformResume" })
                    typeof(Activity).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(activity, null);
                return true;
            });
        }

        /// <summary>
        /// The guest taps the loyalty card tab, which asks him to sign in; the phone is typed and "Войти"
        /// tapped, on a device that asked for no code yet.
        /// </summary>
        public static void SendPhone(string phone)
        {
            TestApp.OpenTab(Resource.Id.cashback_graph);
            Assert.True(TestApp.WaitFor(() => AccountSteps.SheetScreen?.GetType().Name == "AuthOrRegisterFragment"));
            foreach (var key in new[] { "REQUEST_PIN_FREEZE_TIME_CACHE_KEY", "PIN_REQUEST_COUNT_CACHE_KEY", "PHONE_FOR_PIN_REQUEST_CACHE_KEY" })
                Xamarin.Essentials.Preferences.Remove(key);
            var view = AccountSteps.SheetScreen.RequireView();
            view.FindViewById<EditText>(Resource.Id.auth_or_register_phone_input).Text = $"+7 ({phone.Substring(1, 3)}) {phone.Substring(4, 3)}-{phone.Substring(7, 2)}-{phone.Substring(9)}";
            view.FindViewById<Button>(Resource.Id.auth_or_register_login_button).PerformClick();
        }

        /// <summary>
        /// Closes what a test left open over the shell, with back, as the user does.
        /// </summary>
        public static void CloseDialogs() =>
            TestApp.WaitFor(() =>
            {
                if (AndroidHost.Dialogs.Count > 0)
                    AndroidHost.PressBack();
                return AndroidHost.Dialogs.Count == 0;
            });
    }
}
