/*
 * Checks the social status hint on the card tab. For the default shopper, whose status is
 * unconfirmed, the hint is shown and its linked words open the unconfirmed sheet. For the shopper
 * at a confirmed number, the hint is hidden, and the profile's social status cell opens the
 * confirmed sheet instead. Leave runs in finally.
 */
using Android.Views;
using Android.Widget;
using Lanmerio.Android;
using Lanmerio.Android.Controls;
using Lanmerio.Tests.Account;
using Xunit;
using static Lanmerio.Tests.Loyalty.LoyaltySteps;

namespace Lanmerio.Tests.Loyalty
{
    public class SocialStatusTests
    {
        [Fact]
        public void SocialStatus_Unconfirmed_IsOfferedOnTheCardTab_ItsLinkOpensTheUnconfirmedSheet()
        {
            try
            {
                var tab = OpenCardTab();
                var hint = tab.RequireView().FindViewById<SnackView>(Resource.Id.socialStatusSnack);
                Assert.Equal(ViewStates.Visible, hint.Visibility);
                var text = hint.TextView;
                Assert.Equal("Подтвердите социальный статус, чтобы получать повышенный кешбэк", text.Text);
                System.Threading.Thread.Sleep(350);
                Assert.True(text.PerformSpanClick("социальный статус"));
                var sheet = Dialog("UnconfirmedSocialStatusFragment");
                sheet.RequireView().FindViewById(Resource.Id.buttonClose).PerformClick();
                // The sheet counts as closed once its fragment is no longer added.
                Assert.True(TestApp.WaitFor(() => !sheet.IsAdded));
            }
            finally
            {
                Leave();
            }
        }

        [Fact]
        public void SocialStatus_Confirmed_HidesTheCardTabsHint_AndTheProfileOpensTheConfirmedSheet()
        {
            // The same number that PointsTransferTests uses for the friend; its card's status is
            // confirmed.
            const string Confirmed = "79990000003";
            try
            {
                var tab = OpenCardTab(Confirmed);
                var hint = tab.RequireView().FindViewById<SnackView>(Resource.Id.socialStatusSnack);
                // Waited for rather than asserted at once, since the hint's visibility may change
                // after the tab's data loads.
                Assert.True(TestApp.WaitFor(() => hint.Visibility == ViewStates.Gone));

                TestApp.OpenTab(Resource.Id.profile_graph);
                Assert.True(TestApp.WaitFor(() => Screen() == "ProfileFragment"));
                var profile = TestApp.CurrentScreen();
                Assert.Equal("Социальный Статус", profile.RequireView().FindViewById<Lanmerio.Android.Controls.NavigationCellView>(Resource.Id.ncv_social_status).Text);
                System.Threading.Thread.Sleep(350);
                profile.RequireView().FindViewById(Resource.Id.ncv_social_status).PerformClick();
                Dialog("ConfirmedSocialStatusFragment");
            }
            finally
            {
                Leave();
            }
        }
    }
}
