/*
 * Walks the profile tab through a full guest, signed-in, guest cycle and checks which header it
 * shows in each state. The test signs out first so it always starts as a guest, then signs in
 * through the profile's own button with the code sent to the registered phone. After that it signs
 * out from the personal data screen. The finally block signs out again, so a failed assertion
 * never leaves a signed-in user behind for the tests that follow.
 */
using Android.Views;
using Android.Widget;
using Lanmerio.Android;
using Xunit;

namespace Lanmerio.Tests.Account
{
    public class ProfileSignInTests
    {
        [Fact]
        public void AGuestsProfile_OffersTheSignIn_AndAfterItShowsTheUser_UntilSignOut()
        {
            try
            {
                TestApp.StartMain();
                // Signing out before opening the profile fixes the starting state, whatever an
                // earlier test left.
                AccountSteps.SignOut();
                var profile = AccountSteps.OpenProfile().RequireView();
                var guestHeader = profile.FindViewById(Resource.Id.stub_navigation_user_header);
                // The guest header is waited for rather than read at once, because the profile may
                // still be binding; the authorized header is then checked directly.
                Assert.True(TestApp.WaitFor(() => guestHeader.Visibility == ViewStates.Visible));
                Assert.Equal(ViewStates.Gone, profile.FindViewById(Resource.Id.stub_authorized_header).Visibility);
                Assert.Equal("Авторизуйтесь\nили зарегистрируйтесь", profile.FindViewById<TextView>(Resource.Id.tv_unauthorized_user_label).Text);

                profile.FindViewById<Button>(Resource.Id.btn_authorize).PerformClick();
                AccountSteps.RequestCode(AccountSteps.RegisteredPhone);
                AccountSteps.EnterCode(AccountSteps.SentCode(AccountSteps.RegisteredPhone));
                // The success dialog appears only after the server has accepted the code, so this
                // waits on the server, not only on the UI.
                Assert.True(AccountSteps.WaitForServer(() => AccountSteps.SignedInDialog != null));
                AccountSteps.SignedInDialog.RequireView().FindViewById<Button>(Resource.Id.login_successful_proceed_button).PerformClick();
                Assert.True(TestApp.WaitFor(() => AccountSteps.SignInSheet == null && AccountSteps.SignedInDialog == null));

                // The profile is opened again and its view fetched anew, because the view taken
                // before signing in belongs to the guest's screen.
                profile = AccountSteps.OpenProfile().RequireView();
                Assert.True(TestApp.WaitFor(() => profile.FindViewById<TextView>(Resource.Id.tv_authorized_user_name).Text == "Анна Орлова"));
                Assert.Equal(ViewStates.Visible, profile.FindViewById(Resource.Id.stub_authorized_header).Visibility);
                Assert.Equal(ViewStates.Gone, profile.FindViewById(Resource.Id.stub_navigation_user_header).Visibility);

                // "Выйти" on the personal data screen: the app is a guest's again.
                AccountSteps.SignOut();
                profile = AccountSteps.OpenProfile().RequireView();
                Assert.True(TestApp.WaitFor(() => profile.FindViewById(Resource.Id.stub_navigation_user_header).Visibility == ViewStates.Visible));
            }
            finally
            {
                // Signing out here as well as in the body keeps the app a guest's even when an
                // assertion above throws.
                AccountSteps.SignOut();
            }
        }
    }
}
