/*
 * Signs in the registered phone with the code the test server sent, then checks the greeting in
 * the success dialog, the authorized user, and that proceeding closes the sheet onto home, from
 * where the loyalty tab opens. A finally block signs out so later tests start as a guest.
 */
using Android.Widget;
using Lanmerio.Android;
using Xunit;

namespace Lanmerio.Tests.Account
{
    public class SignInTests
    {
        [Fact]
        public void SignIn_WithThePhoneAndTheSmsCode_GreetsTheUser_AndOpensTheLoyaltyCard()
        {
            try
            {
                AccountSteps.OpenCodeScreen(AccountSteps.RegisteredPhone);
                AccountSteps.EnterCode(AccountSteps.SentCode(AccountSteps.RegisteredPhone));

                Assert.True(AccountSteps.WaitForServer(() => AccountSteps.SignedInDialog != null));
                var dialog = AccountSteps.SignedInDialog.RequireView();
                // Only the end of the greeting is checked, since its start can vary while the name
                // stays fixed.
                Assert.EndsWith(", Анна!", dialog.FindViewById<TextView>(Resource.Id.login_successful_title_text_view).Text);
                Assert.True(AccountSteps.User.Authorized);

                dialog.FindViewById<Button>(Resource.Id.login_successful_proceed_button).PerformClick();
                // Both the sign-in sheet and the dialog must be gone before the current screen is
                // read.
                Assert.True(TestApp.WaitFor(() => AccountSteps.SignInSheet == null && AccountSteps.SignedInDialog == null));
                Assert.Equal("HomeFragment", TestApp.CurrentScreen().GetType().Name);
                // Opening the cashback tab must show the loyalty tab fragment, which needs the
                // user to be signed in.
                TestApp.OpenTab(Resource.Id.cashback_graph);
                Assert.Equal("LoyaltyTabFragment", TestApp.CurrentScreen().GetType().Name);
            }
            finally
            {
                AccountSteps.SignOut();
            }
        }
    }
}
