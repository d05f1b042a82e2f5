/*
 * Drives the personal-data screen of a signed-in seed account from start to end. It checks the
 * profile's client number and waits for the form to load. It then edits the first name and sees
 * the change reach that account's stored profile. Finally it tries an email that is refused and
 * sees the field restored. Sign-out in finally leaves the app signed out for the next test.
 */
using Android.Widget;
using Lanmerio.Android;
using Xunit;

namespace Lanmerio.Tests.Account
{
    public class AccountDataTests
    {
        private const string Phone = "79990000003";

        [Fact]
        public void PersonalData_ShowsTheClientNumberAndTheProfile_SavesAChange_AndAnotherAccountsEmailIsRefused()
        {
            try
            {
                AccountSteps.SignIn(Phone);
                var profile = AccountSteps.OpenProfile().RequireView();
                Assert.True(TestApp.WaitFor(() => profile.FindViewById<TextView>(Resource.Id.tv_muid).Text == "Номер клиента: 6000004"));
                var view = AccountSteps.OpenUserData().RequireView();
                var firstName = view.FindViewById<EditText>(Resource.Id.firstName);
                var email = view.FindViewById<EditText>(Resource.Id.email);
                var save = view.FindViewById<Button>(Resource.Id.saveButton);
                var progress = view.FindViewById<global::Android.Views.View>(Resource.Id.progress);
                // The fields are read only once the first name is filled and the progress view is
                // no longer visible, so the asserts see loaded data rather than an empty form.
                Assert.True(TestApp.WaitFor(() => firstName.Text == "Галина" && progress.Visibility != global::Android.Views.ViewStates.Visible));
                Assert.Equal("Егорова", view.FindViewById<EditText>(Resource.Id.lastName).Text);
                Assert.Equal("galina@mail.example", email.Text);
                Assert.Equal("03.07.1985", view.FindViewById<EditText>(Resource.Id.birthday).Text);
                // Save starts disabled and is enabled only after a field is edited, which the next
                // step waits for.
                Assert.False(save.Enabled);

                firstName.Text = "Галя";
                Assert.True(TestApp.WaitFor(() => save.Enabled));
                save.PerformClick();
                // This is the account store behind AccountSteps, not the form, so the wait ends
                // only when the change has reached it.
                var saved = AccountSteps.Accounts.Accounts[Phone].Profile;
                Assert.True(TestApp.WaitFor(() => saved.GivenName == "Галя"));
                Assert.Equal("03.07.1985", saved.Birthday);

                email.Text = "anna@mail.example";
                // Clicked without waiting for Save to be enabled. The refusal shows as the field
                // going back to the stored address while the saved profile keeps it.
                save.PerformClick();
                Assert.True(TestApp.WaitFor(() => email.Text == "galina@mail.example"));
                Assert.Equal("galina@mail.example", saved.Mail);
            }
            finally
            {
                AccountSteps.SignOut();
            }
        }
    }
}
