using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using DryIoc;
using Lanmerio.Android;
using Lanmerio.Backend;
using Lanmerio.Common.PersonalCabinet;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Lanmerio.Tests.Account
{
    /// <summary>
    /// Sign-in and sign-out through the app's own screens, shared by the tests of every area.
    /// </summary>
    internal static class AccountSteps
    {
        public const string RegisteredPhone = "79990000001";

        public static AccountState Accounts => TestApp.Server.App.Services.GetRequiredService<AccountState>();

        public static IUserContext User => TestApp.Container.Resolve<IUserContext>();

        public static FragmentManager Activity => ((FragmentActivity)AndroidHost.CurrentActivity).SupportFragmentManager;

        /// <summary>
        /// The sign-in sheet, when it is shown.
        /// </summary>
        public static DialogFragment SignInSheet => Activity.FindFragmentByTag("ToolbarContainerFragment") as DialogFragment;

        /// <summary>
        /// The "signed in" dialog, when it is shown.
        /// </summary>
        public static DialogFragment SignedInDialog =>
            Activity.Fragments.OfType<DialogFragment>().FirstOrDefault(f => f.GetType().Name == "SuccessfulLoginDialogFragment");

        /// <summary>
        /// The screen the sign-in sheet shows.
        /// </summary>
        public static Fragment SheetScreen => SignInSheet?.ChildFragmentManager.Fragments.LastOrDefault(f => !f.IsHidden);

        /// <summary>
        /// The guest taps the loyalty card tab, which asks him to sign in; the phone is typed and
        /// "Войти" tapped: the code screen waits for the SMS.
        /// </summary>
        public static void OpenCodeScreen(string phone)
        {
            TestApp.StartMain();
            SignOut();
            TestApp.OpenTab(Resource.Id.cashback_graph);
            RequestCode(phone);
        }

        /// <summary>
        /// The code of a phone with no account entered: "Аккаунт не найден", where "Зарегистрироваться"
        /// is tapped; the card choice opens.
        /// </summary>
        public static void Register()
        {
            Assert.True(WaitForServer(() => SheetScreen?.GetType().Name == "PhoneNotFoundFragment"));
            SheetScreen.RequireView().FindViewById<Button>(Resource.Id.phoneNotFound_firstButton).PerformClick();
            Assert.True(TestApp.WaitFor(() => SheetScreen?.GetType().Name == "LoyaltyRolloutCardOptionsFragment" && SheetScreen.View != null));
        }

        /// <summary>
        /// On the sign-in sheet, the phone is typed and "Войти" (or "Зарегистрироваться") tapped:
        /// the code screen waits for the SMS.
        /// </summary>
        public static void RequestCode(string phone, bool register = false)
        {
            Assert.True(TestApp.WaitFor(() => SheetScreen?.GetType().Name == "AuthOrRegisterFragment"));
            var view = SheetScreen.RequireView();
            Accounts.Codes.TryRemove(phone, out _);
            // Each sign-in starts as on a device that asked for no code yet (the app freezes a
            // phone's codes after five).
            foreach (var key in new[] { "REQUEST_PIN_FREEZE_TIME_CACHE_KEY", "PIN_REQUEST_COUNT_CACHE_KEY", "PHONE_FOR_PIN_REQUEST_CACHE_KEY" })
                Xamarin.Essentials.Preferences.Remove(key);
            view.FindViewById<EditText>(Resource.Id.auth_or_register_phone_input).Text = $"+7 ({phone.Substring(1, 3)}) {phone.Substring(4, 3)}-{phone.Substring(7, 2)}-{phone.Substring(9)}";
            view.FindViewById<Button>(register ? Resource.Id.auth_or_register_register_button : Resource.Id.auth_or_register_login_button).PerformClick();
            Assert.True(TestApp.WaitFor(() => SheetScreen?.GetType().Name == "VerifyPinFragment" && Accounts.Codes.ContainsKey(phone)));
        }

        /// <summary>
        /// The code typed into the code screen.
        /// </summary>
        public static void EnterCode(string code) =>
            ((EditText)SheetScreen.RequireView().FindViewById<ViewGroup>(Resource.Id.pinInput).GetChildAt(0)).Text = code;

        /// <summary>
        /// The SMS code the server sent to the phone.
        /// </summary>
        public static string SentCode(string phone) => Accounts.Codes[phone];

        /// <summary>
        /// Signs in with the phone and the code the server sent it; the "signed in" dialog is closed.
        /// </summary>
        public static void SignIn(string phone = RegisteredPhone)
        {
            OpenCodeScreen(phone);
            EnterCode(SentCode(phone));
            Assert.True(WaitForServer(() => User.Authorized && SignedInDialog?.View != null));
            SignedInDialog.RequireView().FindViewById<Button>(Resource.Id.login_successful_proceed_button).PerformClick();
            Assert.True(TestApp.WaitFor(() => SignInSheet == null && SignedInDialog == null && TestApp.CurrentScreen()?.GetType().Name == "HomeFragment"));
        }

        /// <summary>
        /// Signs out, when signed in, with "Выйти" on the personal data screen of the profile tab;
        /// the app restarts as a guest.
        /// </summary>
        public static void SignOut()
        {
            CloseDialogs();
            if (!User.Authorized)
                return;
            OpenUserData();
            TestApp.CurrentScreen().RequireView().FindViewById<Button>(Resource.Id.logoutButton).PerformClick();
            Assert.True(TestApp.WaitFor(() => !User.Authorized));
            TestApp.StartMain();
        }

        /// <summary>
        /// The personal data screen, opened from the profile tab.
        /// </summary>
        public static Fragment OpenUserData()
        {
            TestApp.OpenTab(Resource.Id.profile_graph);
            if (TestApp.CurrentScreen().GetType().Name == "UserDataFragment")
                return TestApp.CurrentScreen();
            OpenProfile().RequireView().FindViewById<View>(Resource.Id.ncv_modify).PerformClick();
            Assert.True(TestApp.WaitFor(() => TestApp.CurrentScreen().GetType().Name == "UserDataFragment"));
            return TestApp.CurrentScreen();
        }

        /// <summary>
        /// The profile tab at its first screen.
        /// </summary>
        public static Fragment OpenProfile()
        {
            TestApp.OpenTab(Resource.Id.profile_graph);
            for (var i = 0; i < 5 && TestApp.CurrentScreen().GetType().Name != "ProfileFragment"; i++)
                AndroidHost.PressBack();
            return TestApp.CurrentScreen();
        }

        /// <summary>
        /// Waits for an answer the app asks for with its own 15 s timeout (the code's check).
        /// </summary>
        public static bool WaitForServer(System.Func<bool> condition) => TestApp.WaitFor(condition) || TestApp.WaitFor(condition);

        /// <summary>
        /// Closes the sign-in screens of a test that did not sign in, and drops the token a code
        /// got for a phone that did not sign in.
        /// </summary>
        public static void LeaveAsGuest()
        {
            CloseDialogs();
            if (!User.Authorized)
                TestApp.Container.Resolve<ITokenService>().ClearTokens().GetAwaiter().GetResult();
        }

        public static void CloseDialogs()
        {
            foreach (var dialog in Activity.Fragments.OfType<DialogFragment>().ToList())
                dialog.Dismiss();
        }

        /// <summary>
        /// The messages of the snackbars shown over the sign-in sheet, oldest first.
        /// </summary>
        public static List<string> Snackbars()
        {
            var found = new List<string>();
            void Walk(View view)
            {
                if (view is TextView text && view.Id == Resource.Id.snackbarMessageLabel)
                    found.Add(text.Text);
                if (view is ViewGroup group)
                    for (var i = 0; i < group.ChildCount; i++)
                        Walk(group.GetChildAt(i));
            }

            if (SignInSheet?.View != null)
                Walk(SignInSheet.View.RootView);
            return found;
        }
    }
}
