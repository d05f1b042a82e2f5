/*
 * Changes a seed account's phone from the personal-data screen. Saving the new number opens a code
 * sheet and sends a code to the new phone. A wrong code is refused with the old account still
 * present. The right code moves the account under the new number in the account store and in the
 * signed-in profile. Back then returns to the profile, and finally puts the account back under the
 * old number.
 */
using Android.App;
using Android.Widget;
using Google.Android.Material.TextField;
using Lanmerio.Android;
using Lanmerio.Common.Helpers;
using Xunit;

namespace Lanmerio.Tests.Account
{
    public class ChangePhoneTests
    {
        private const string Phone = "79990000006";
        /// <summary>
        /// The same number as the text typed in below, as digits only; sent codes and accounts are
        /// keyed by this form.
        /// </summary>
        private const string NewPhone = "79995550606";

        [Fact]
        public void ANewPhone_IsConfirmedWithTheCodeSentToIt_AWrongCodeRefused_AndStoredOnTheServer()
        {
            try
            {
                AccountSteps.SignIn(Phone);
                var screen = AccountSteps.OpenUserData();
                var view = screen.RequireView();
                var phone = view.FindViewById<EditText>(Resource.Id.phone);
                var save = view.FindViewById<Button>(Resource.Id.saveButton);
                // Waits until the loaded phone, stripped to digits, matches the seed number and
                // the progress view is hidden.
                Assert.True(TestApp.WaitFor(() => PhoneHelper.GetPhoneDigits(phone.Text) == Phone && view.FindViewById<global::Android.Views.View>(Resource.Id.progress).Visibility != global::Android.Views.ViewStates.Visible));

                phone.Text = "+7 (999) 555-06-06";
                Assert.True(TestApp.WaitFor(() => save.Enabled));
                save.PerformClick();
                // The code sheet is a child fragment of the data screen, found by its tag; this
                // gives null while it is not shown.
                AndroidX.Fragment.App.Fragment Sheet() => screen.ChildFragmentManager.FindFragmentByTag("EnterPinToUpdatePhoneFragment");
                // The code is awaited under the new number, which shows it was sent there rather
                // than to the old phone.
                Assert.True(TestApp.WaitFor(() => Sheet()?.View != null && AccountSteps.Accounts.Codes.ContainsKey(NewPhone)));
                var sheet = Sheet().RequireView();
                var pin = sheet.FindViewById<EditText>(Resource.Id.pinInput);
                var confirm = sheet.FindViewById<Button>(Resource.Id.buttonAction);
                var code = AccountSteps.SentCode(NewPhone);

                // A code that is surely wrong: one more than the sent code, wrapped to four
                // digits, so 0420 gives 0421 and 9999 gives 0000.
                pin.Text = ((int.Parse(code) + 1) % 10000).ToString("D4");
                Assert.True(TestApp.WaitFor(() => confirm.Enabled && confirm.Text == "Подтвердить"));
                confirm.PerformClick();
                Assert.True(AccountSteps.WaitForServer(() => sheet.FindViewById<TextInputLayout>(Resource.Id.pinInputLayout).HelperText == "Неверный код"));
                // The refused code leaves the account under the old number.
                Assert.True(AccountSteps.Accounts.Accounts.ContainsKey(Phone));

                pin.Text = code;
                confirm.PerformClick();
                // Once the right code is accepted, the sheet closes and the field shows the new
                // number.
                Assert.True(AccountSteps.WaitForServer(() => Sheet() == null && PhoneHelper.GetPhoneDigits(phone.Text) == NewPhone));
                Assert.Equal("Евгений", AccountSteps.Accounts.Accounts[NewPhone].Profile.GivenName);
                Assert.False(AccountSteps.Accounts.Accounts.ContainsKey(Phone));
                Assert.Equal(NewPhone, AccountSteps.User.Profile.Phone);

                // With the code sheet closed, Back leaves "Мои данные" for the profile.
                AndroidHost.PressBack();
                Assert.True(TestApp.WaitFor(() => TestApp.CurrentScreen()?.GetType().Name == "ProfileFragment"));
            }
            finally
            {
                AccountSteps.SignOut();
                // The seed account gets its phone back for the next run.
                if (AccountSteps.Accounts.Accounts.TryRemove(NewPhone, out var account))
                {
                    // Both the account's phone and its profile's registration number are reset
                    // before it is stored under the old key again.
                    account.Phone = account.Profile.TelNumForReg = Phone;
                    AccountSteps.Accounts.Accounts[Phone] = account;
                }
            }
        }
    }
}
