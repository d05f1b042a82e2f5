/*
 * Opens the landscape barcode from the loyalty tab's card and checks its text and drawn code. The
 * wallet button must then launch a view intent for the server's pass URL built from the card's
 * number. Back on home with the server unreachable, the refresh fails into the error layout, and
 * its scanner button opens the portrait barcode. That barcode must show the same code taken from
 * the landscape view, so the offline screen uses the code loaded earlier. Leave runs in finally
 * whatever the outcome.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Lanmerio.Android;
using Xunit;
using static Lanmerio.Tests.Loyalty.LoyaltySteps;

namespace Lanmerio.Tests.Loyalty
{
    public class CardCodeTests
    {
        [Fact]
        public void CardCode_OpensLandscapeFromTheCard_WhichSavesItToTheWallet_AndPortraitFromHomeOffline_WithTheCodeTheServerMade()
        {
            try
            {
                var tab = OpenCardTab();
                tab.RequireView().FindViewById(Resource.Id.loyalty_card_view_code).PerformClick();
                var landscape = Dialog("LoyaltyCardPdf417LandscapeFragment").RequireView();
                var barcode = landscape.FindViewById<ImageView>(Resource.Id.image_loyaltyCard);
                // The test waits until the description is filled past 13 characters before
                // comparing its start with the card number.
                Assert.True(TestApp.WaitFor(() => barcode.ContentDescription?.Length > 13));
                Assert.StartsWith(Card().Number, barcode.ContentDescription);
                Assert.Equal("2775 0000 0001 7", landscape.FindViewById<TextView>(Resource.Id.tv_cardDescription).Text);
                Assert.Equal(ViewStates.Gone, landscape.FindViewById(Resource.Id.layout_noInternetConnection).Visibility);
                // The code is kept to compare with the portrait barcode shown offline below.
                var code = barcode.ContentDescription;

                // Saving the card to the wallet opens the pass link the server made for that card.
                var saveToWallet = landscape.FindViewById(Resource.Id.button_saveToWallet);
                Assert.True(TestApp.WaitFor(() => saveToWallet.Visibility == ViewStates.Visible));
                saveToWallet.PerformClick();
                var pass = $"{TestApp.Server.Url}/v2/api/wallet/pass/{Card().Number}";
                Assert.True(TestApp.WaitFor(() => AndroidHost.ExternalIntents.Any(i => i.Action == Intent.ActionView && i.Data?.ToString() == pass)));
                landscape.FindViewById<Button>(Resource.Id.button_close).PerformClick();
                // The sheet counts as closed once its view is detached or no longer shown.
                Assert.True(TestApp.WaitFor(() => landscape.Parent == null || !landscape.IsShown));

                // Offline, home shows its error with the card's code at hand: the code loaded last.
                TestApp.OpenTab(Resource.Id.navigation_home);
                var home = TestApp.CurrentScreen().RequireView();
                // The unreachable server is scoped to this using block, so the taps after it, and
                // Leave in finally, run outside it.
                using (TestApp.ServerUnreachable())
                {
                    home.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh_layout).PerformRefresh();
                    var error = home.FindViewById(Resource.Id.error_layout);
                    Assert.True(TestApp.WaitFor(() => error.Visibility == ViewStates.Visible));
                    error.FindViewById(Resource.Id.scanner).PerformClick();
                    var portrait = Dialog("LoyaltyCardPdf417PortraitFragment").RequireView();
                    Assert.True(TestApp.WaitFor(() => portrait.FindViewById<ImageView>(Resource.Id.image_loyaltyCard).ContentDescription == code));
                    Assert.Equal("2775 0000 0001 7", portrait.FindViewById<TextView>(Resource.Id.tv_cardDescription).Text);
                }
            }
            finally
            {
                Leave();
            }
        }
    }
}
