/*
 * Checks the sign-in sheet's rules against the test server: wrong codes, unknown phones, already
 * registered phones, and registering a new phone through the card choice and the sign-up form.
 * Each test drives the sheet through AccountSteps, waits for the server's answer, and then reads
 * the screen the sheet shows, comparing its type by name. The account data is also checked through
 * AccountSteps.User and AccountSteps.Accounts. Every test ends in a finally block that leaves the
 * sheet as a guest, and the registration test also signs out, so no account state leaks into the
 * next test.
 */
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Lanmerio.Android;
using Xunit;

namespace Lanmerio.Tests.Account
{
    public class SignInRulesTests
    {
        [Fact]
        public void AWrongCode_IsRefused_AndTheThirdOneGetsTheServersMessage()
        {
            try
            {
                AccountSteps.OpenCodeScreen(AccountSteps.RegisteredPhone);
                var code = int.Parse(AccountSteps.SentCode(AccountSteps.RegisteredPhone));
                // Builds a code that always differs from the sent one for n from 1 to 3, keeping
                // four digits: with code 9999 and n = 1, (9999 + 1) % 10000 is 0, formatted
                // "0000".
                string Wrong(int n) => ((code + n) % 10000).ToString("D4");

                AccountSteps.EnterCode(Wrong(1));
                // The first wrong code gets the "wrong code, try again" snackbar.
                Assert.True(AccountSteps.WaitForServer(() => AccountSteps.Snackbars().Contains("Неверный код. Попробуйте еще раз.")));
                // The PIN field is the first child of the pinInput group; after a refused code it
                // must be emptied so the next code can be typed.
                var pin = (EditText)AccountSteps.SheetScreen.RequireView().FindViewById<ViewGroup>(Resource.Id.pinInput).GetChildAt(0);
                Assert.Equal(string.Empty, pin.Text);

                AccountSteps.EnterCode(Wrong(2));
                // The second refusal is checked only by the snackbar count reaching two, not by
                // its text.
                Assert.True(AccountSteps.WaitForServer(() => AccountSteps.Snackbars().Count == 2));
                AccountSteps.EnterCode(Wrong(3));
                // After the third wrong code the server's own message is shown, the user stays
                // signed out, and the server no longer holds a code for the phone, so a new one
                // must be requested.
                Assert.True(AccountSteps.WaitForServer(() => AccountSteps.Snackbars().Contains("Код введен неверно 3 раза. Запросите новый код")));
                Assert.False(AccountSteps.User.Authorized);
                Assert.False(AccountSteps.Accounts.Codes.ContainsKey(AccountSteps.RegisteredPhone));
            }
            finally
            {
                AccountSteps.LeaveAsGuest();
            }
        }

        [Fact]
        public void SigningInWithAnUnknownPhone_SaysItIsNotFound_AndRegisteringAKnownOne_SaysItIsRegistered()
        {
            // A phone the test server has no account for.
            const string unknown = "79995550101";
            try
            {
                AccountSteps.OpenCodeScreen(unknown);
                AccountSteps.EnterCode(AccountSteps.SentCode(unknown));
                // The screen type is compared by name, and the null-conditional covers the moment
                // when the sheet has no screen yet.
                Assert.True(AccountSteps.WaitForServer(() => AccountSteps.SheetScreen?.GetType().Name == "PhoneNotFoundFragment"));
                var view = AccountSteps.SheetScreen.RequireView();
                Assert.Equal("Аккаунт не найден", view.FindViewById<TextView>(Resource.Id.phoneNotFound_title).Text);
                Assert.False(AccountSteps.User.Authorized);

                // Registering instead, then Back on the card choice: the sheet offers to register a phone.
                AccountSteps.Register();
                // Back from the card choice returns the sheet to phone entry in register mode, and
                // the known phone is then requested with register set to true.
                AndroidHost.PressBack();
                AccountSteps.RequestCode(AccountSteps.RegisteredPhone, register: true);
                AccountSteps.EnterCode(AccountSteps.SentCode(AccountSteps.RegisteredPhone));
                // Registering a phone that already has an account leads to the "number already
                // registered" screen, and no sign-in happens.
                Assert.True(AccountSteps.WaitForServer(() => AccountSteps.SheetScreen?.GetType().Name == "AlreadyRegisteredFragment"));
                view = AccountSteps.SheetScreen.RequireView();
                Assert.Equal("Номер уже зарегистрирован", view.FindViewById<TextView>(Resource.Id.alreadyRegistered_title).Text);
                Assert.False(AccountSteps.User.Authorized);
            }
            finally
            {
                AccountSteps.LeaveAsGuest();
            }
        }
    
        [Fact]
        public void RegisteringANewPhone_ThroughTheCardChoiceAndTheForm_CreatesTheAccount()
        {
            // A phone that has no account before the test, so registering it creates one.
            const string phone = "79995550202";
            try
            {
                // The user leaves the app with Back on home and opens it again at once, while its config is still fresh.
                TestApp.StartMain();
                // Opening home and pressing Back leaves the app; the code screen is then opened at
                // once, while the config the app loaded is still cached.
                TestApp.OpenTab(Resource.Id.navigation_home);
                AndroidHost.PressBack();
                AccountSteps.OpenCodeScreen(phone);
                AccountSteps.EnterCode(AccountSteps.SentCode(phone));
                // The code for an unknown phone leads to the registration offer, and Register
                // moves on to the card choice.
                AccountSteps.Register();

                AccountSteps.SheetScreen.RequireView().FindViewById<Button>(Resource.Id.buttonCreateVirtualCard).PerformClick();
                Assert.True(TestApp.WaitFor(() => AccountSteps.SheetScreen?.GetType().Name == "SignUpFragment"));
                var form = AccountSteps.SheetScreen;
                var view = form.RequireView();
                Assert.False(AccountSteps.User.Authorized);
                // Before the form is sent the server holds no account for the phone, so the
                // account checked after sign-up can only have come from this form.
                Assert.False(AccountSteps.Accounts.Accounts.ContainsKey(phone));
                view.FindViewById<EditText>(Resource.Id.register_first_name_input).Text = "Олег";
                view.FindViewById<EditText>(Resource.Id.register_last_name_input).Text = "Новиков";
                view.FindViewById<EditText>(Resource.Id.register_email_input).Text = "oleg@mail.example";
                // Gender and both agreements are clicked rather than set, so the form's own click
                // handlers record them.
                view.FindViewById<RadioButton>(Resource.Id.register_gender_male).PerformClick();
                view.FindViewById<CheckBox>(Resource.Id.register_loyalty_agreement).PerformClick();
                view.FindViewById<CheckBox>(Resource.Id.register_personal_data_agreement).PerformClick();

                // The date is picked on its own sheet: year, month, day, then "Сохранить".
                view.FindViewById<TextView>(Resource.Id.register_date_of_birth).PerformClick();
                AndroidX.Fragment.App.Fragment picker = null;
                // The picker is a child fragment of the form; the lambda stores the match in
                // picker so the test can use it once its view exists.
                Assert.True(TestApp.WaitFor(() => (picker = form.ChildFragmentManager.Fragments.FirstOrDefault(f => f.GetType().Name == "DateOfBirthSelectionFragment"))?.View != null));
                Pick(picker, Resource.Id.dateOfBirth_years, "1990");
                // The month is chosen by position rather than title: position 4 of a list starting
                // at January is May, matching the "мая" in the subtitle and the "05" in the field
                // below.
                Pick(picker, Resource.Id.dateOfBirth_months, null, 4);
                Pick(picker, Resource.Id.dateOfBirth_days, "15");
                Assert.Equal("15 мая 1990", picker.RequireView().FindViewById<TextView>(Resource.Id.dateOfBirth_subtitle).Text);
                picker.RequireView().FindViewById<Button>(Resource.Id.dateOfBirth_save).PerformClick();
                Assert.True(TestApp.WaitFor(() => view.FindViewById<TextView>(Resource.Id.register_date_of_birth).Text == "15.05.1990"));

                view.FindViewById<Button>(Resource.Id.register_sign_up_button).PerformClick();

                // Sign-up is finished only when the user is authorized and the success dialog is
                // shown; both depend on the server, hence WaitForServer.
                Assert.True(AccountSteps.WaitForServer(() => AccountSteps.User.Authorized
                    && AccountSteps.Activity.Fragments.Any(f => f.GetType().Name == "SuccessfulSignUpDialogFragment")));
                var account = AccountSteps.Accounts.Accounts[phone].Profile;
                // The server's stored profile must hold exactly what the form sent, with the
                // birthday in the same dd.MM.yyyy form the field shows.
                Assert.Equal(("Олег", "Новиков", "oleg@mail.example", "15.05.1990"), (account.GivenName, account.Sn, account.Mail, account.Birthday));

                // "Продолжить" closes the dialog and the sign-in sheet under it: home is shown.
                AccountSteps.Activity.Fragments.First(f => f.GetType().Name == "SuccessfulSignUpDialogFragment").RequireView()
                    .FindViewById<Button>(Resource.Id.sign_up_successful_proceed_button).PerformClick();
                // The proceed button must close both the dialog and the sheet under it and leave
                // home as the current screen.
                Assert.True(TestApp.WaitFor(() => AccountSteps.SignInSheet == null && AccountSteps.Activity.Fragments.All(f => f.GetType().Name != "SuccessfulSignUpDialogFragment")
                    && TestApp.CurrentScreen()?.GetType().Name == "HomeFragment"));
            }
            finally
            {
                AccountSteps.SignOut();
                // Signing out and leaving the sheet as a guest are both done, since a failure may
                // stop the test with the sheet open or with the new account signed in.
                AccountSteps.LeaveAsGuest();
            }
        }

        /// <summary>
        /// Picks a row in one of the date picker's lists: by index when position is zero or more,
        /// otherwise by the row whose title equals title. Single throws when no row or several rows
        /// match.
        /// </summary>
        private static void Pick(AndroidX.Fragment.App.Fragment picker, int listId, string title, int position = -1)
        {
            var list = picker.RequireView().FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(listId);
            // The list fills asynchronously, so its holders are awaited before a row is chosen.
            Assert.True(TestApp.WaitFor(() => list.Holders.Count > 0));
            var row = position >= 0 ? list.Holders[position]
                : list.Holders.Single(h => h.ItemView.FindViewById<TextView>(Resource.Id.date_selector_title).Text == title);
            row.ItemView.PerformClick();
        }
    }
}
