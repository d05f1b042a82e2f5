/*
 * Checks that a signed-in user can still show the loyalty card while the start screen cannot reach
 * the server. The test signs in, lets the loyalty tab load the card's QR code, waits out the
 * config cache so the next launch must ask the server, and launches the app with the server
 * unreachable. The start activity then shows the card image and a "show card" button in its error
 * layout, which opens the card with the barcode digits. Once the unreachable scope ends, Retry
 * proceeds to MainActivity. A finally block signs out.
 */
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Lanmerio.Android;
using Xunit;

namespace Lanmerio.Tests.Account
{
    public class SignedInStartTests
    {
        [Fact]
        public void SignedIn_TheStartShowsTheCardsBarcode_AndShowCardOpensTheCardWhileTheServerIsUnreachable()
        {
            try
            {
                AccountSteps.SignIn();
                TestApp.OpenTab(Resource.Id.cashback_graph);
                // The card's QR code loads after the tab opens; the test waits for it before
                // comparing its first digits.
                Assert.True(TestApp.WaitFor(() => !string.IsNullOrEmpty(AccountSteps.User.LoyaltyCard?.QrCode)));
                Assert.StartsWith("2775000000017", AccountSteps.User.LoyaltyCard.QrCode);

                // Waiting out the config cache makes the launch below ask the server for the
                // config, so the unreachable server is noticed.
                TestApp.WaitOutConfigCache();
                Activity start;
                using (TestApp.ServerUnreachable())
                {
                    start = AndroidHost.Launch();
                    Assert.Equal(AndroidHost.LauncherActivity, start.GetType());
                    Assert.Equal(ViewStates.Visible, start.FindViewById<ImageView>(Resource.Id.image_loyaltyCard).Visibility);
                    Assert.Equal(ViewStates.Visible, start.FindViewById<TextView>(Resource.Id.text_lanmerioClubCard).Visibility);

                    var showCard = start.FindViewById<View>(Resource.Id.include_errorLayout).FindViewById<Button>(Resource.Id.button_qrCode);
                    // The button is checked both for its own visibility and for IsShown, which
                    // also needs every parent, the error layout included, to be visible.
                    Assert.True(TestApp.WaitFor(() => showCard.Visibility == ViewStates.Visible && showCard.IsShown));
                    Assert.Equal("Показать карту", showCard.Text);
                    showCard.PerformClick();
                    Fragment Card() => ((FragmentActivity)start).SupportFragmentManager.Fragments.FirstOrDefault(f => f.GetType().Name == "LoyaltyCardPdf417PortraitFragment");
                    Assert.True(TestApp.WaitFor(() => Card()?.View != null));
                    // The card screen prints the digits with spaces; they are removed so the text
                    // can be compared with the same digits the QR code starts with.
                    Assert.True(TestApp.WaitFor(() => Card().RequireView().FindViewById<TextView>(Resource.Id.tv_cardDescription).Text.Replace(" ", "") == "2775000000017"));
                    ((DialogFragment)Card()).Dismiss();
                }

                // The unreachable scope has ended here, so Retry can load the config and open the
                // main activity.
                start.FindViewById<Button>(Resource.Id.button_errorRetry).PerformClick();
                Assert.True(TestApp.WaitFor(() => AndroidHost.CurrentActivity?.GetType().Name == "MainActivity" && TestApp.CurrentScreen() != null));
            }
            finally
            {
                AccountSteps.SignOut();
            }
        }
    }
}
