/*
 * Signs in a seed phone whose code leads to the attach-to-email sheet instead of straight in. A
 * wrong password gives an error snackbar with the user still signed out. The right password signs
 * in, greets the owner of the email account and stores the email on the phone's account.
 */
using Android.Widget;
using Lanmerio.Android;
using Xunit;

namespace Lanmerio.Tests.Account
{
    public class AttachEmailTests
    {
        private const string Phone = "79990000002";

        [Fact]
        public void APhoneThatNeedsAnEmail_IsAttachedToTheEmailsAccount_AfterAWrongPasswordIsRefused()
        {
            try
            {
                AccountSteps.OpenCodeScreen(Phone);
                AccountSteps.EnterCode(AccountSteps.SentCode(Phone));
                // For this phone the code must lead to the sheet, not to the signed-in dialog.
                Assert.True(AccountSteps.WaitForServer(() => AccountSteps.SheetScreen?.GetType().Name == "AttachToEmailFragment"));
                var view = AccountSteps.SheetScreen.RequireView();
                var email = view.FindViewById<EditText>(Resource.Id.email_input);
                var password = view.FindViewById<EditText>(Resource.Id.password_input);

                email.Text = "vera@mail.example";
                password.Text = "wrong";
                view.FindViewById<Button>(Resource.Id.enter_button).PerformClick();
                Assert.True(AccountSteps.WaitForServer(() => AccountSteps.Snackbars().Contains("Неверный e-mail или пароль")));
                Assert.False(AccountSteps.User.Authorized);

                password.Text = "secret3";
                view.FindViewById<Button>(Resource.Id.enter_button).PerformClick();
                Assert.True(AccountSteps.WaitForServer(() => AccountSteps.SignedInDialog != null));
                // The greeting ends with the account's given name, which shows which profile was
                // used.
                Assert.EndsWith(", Вера!", AccountSteps.SignedInDialog.RequireView().FindViewById<TextView>(Resource.Id.login_successful_title_text_view).Text);
                Assert.Equal("vera@mail.example", AccountSteps.Accounts.Accounts[Phone].Profile.Mail);
                // The signed-in profile keeps the phone, with the email now attached to its
                // account.
                Assert.Equal(Phone, AccountSteps.User.Profile.Phone);
            }
            finally
            {
                // Sign-out and LeaveAsGuest both run even when an assert fails.
                AccountSteps.SignOut();
                AccountSteps.LeaveAsGuest();
            }
        }
    }
}
