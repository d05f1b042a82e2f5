using Android.App;
using Android.Webkit;
using Lanmerio.Android;
using Xunit;
using static Lanmerio.Tests.Profile.ProfileSteps;

namespace Lanmerio.Tests.Profile
{
    public class GiftCardsTests
    {
        [Fact]
        public void GiftCards_BuyOpensTheShopsWebPage_AndTheRulesOpenTheirPage()
        {
            OpenProfile();
            try
            {
                var giftCards = Tap(Resource.Id.ncv_cards, "GiftCardsFragment");
                giftCards.RequireView().FindViewById(Resource.Id.buyGiftButtonButton).PerformClick();
                Assert.True(TestApp.WaitFor(() => TestApp.CurrentScreen().GetType().Name == "WebFragment"));
                var shop = TestApp.CurrentScreen().RequireView().FindViewById<WebView>(Resource.Id.web);
                Assert.True(TestApp.WaitFor(() => shop.Url == "https://shop.example/gift-cards"));

                AndroidHost.PressBack();
                Assert.True(TestApp.WaitFor(() => TestApp.CurrentScreen() == giftCards));
                System.Threading.Thread.Sleep(350);
                giftCards.RequireView().FindViewById(Resource.Id.giftCardRulesCell).PerformClick();

                Assert.True(TestApp.WaitFor(() => TestApp.CurrentScreen().GetType().Name == "InfoPageFragment"));
                var rules = TestApp.CurrentScreen().RequireView().FindViewById<WebView>(Resource.Id.contentWebView);
                Assert.True(TestApp.WaitFor(() => rules.Data != null));
                Assert.Contains("Карта действует три года", rules.Data);
            }
            finally
            {
                Leave();
            }
        }
    }
}
