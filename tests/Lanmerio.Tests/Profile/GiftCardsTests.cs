/*
 * Checks the profile's gift card screen: its buy button and its rules cell open web pages, and its
 * balance sheet queries the fake server with a card number and PIN. Screens are reached through
 * ProfileSteps and found by fragment type name. Each test leaves the profile in finally; the
 * balance test, which signs in first, also signs out.
 */
using System.Linq;
using Android.App;
using Android.Webkit;
using Android.Widget;
using Lanmerio.Android;
using Lanmerio.Tests.Account;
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
                // The buy button opens the shop's gift card page in the app's web screen.
                Assert.True(TestApp.WaitFor(() => TestApp.CurrentScreen().GetType().Name == "WebFragment"));
                var shop = TestApp.CurrentScreen().RequireView().FindViewById<WebView>(Resource.Id.web);
                Assert.True(TestApp.WaitFor(() => shop.Url == "https://shop.example/gift-cards"));

                AndroidHost.PressBack();
                Assert.True(TestApp.WaitFor(() => TestApp.CurrentScreen() == giftCards));
                // A fixed 350 ms pause after returning, before the rules cell is tapped.
                System.Threading.Thread.Sleep(350);
                giftCards.RequireView().FindViewById(Resource.Id.giftCardRulesCell).PerformClick();

                Assert.True(TestApp.WaitFor(() => TestApp.CurrentScreen().GetType().Name == "InfoPageFragment"));
                var rules = TestApp.CurrentScreen().RequireView().FindViewById<WebView>(Resource.Id.contentWebView);
                // The rules page is shown from loaded data rather than from an address, so its
                // text is read from Data once it is set.
                Assert.True(TestApp.WaitFor(() => rules.Data != null));
                Assert.Contains("Карта действует три года", rules.Data);
            }
            finally
            {
                Leave();
            }
        }
    
        [Fact]
        public void GiftCardBalance_OfTheCardsNumberAndPin_IsTheServers_AndAWrongPinIsRefusedWithItsReason()
        {
            try
            {
                AccountSteps.SignIn();
                OpenProfile();
                var giftCards = Tap(Resource.Id.ncv_cards, "GiftCardsFragment");
                System.Threading.Thread.Sleep(350);
                giftCards.RequireView().FindViewById(Resource.Id.checkBalanceButton).PerformClick();
                // The balance screen is a sheet, found by name through HomeSteps once its view
                // exists.
                Assert.True(TestApp.WaitFor(() => Home.HomeSteps.Find("GiftCardBalanceFragment")?.View != null));
                var sheet = Home.HomeSteps.Find("GiftCardBalanceFragment").RequireView();
                Assert.Equal(("Баланс подарочной карты", "Номер карты", "PIN-код", "Проверить баланс"),
                    (sheet.FindViewById<TextView>(Resource.Id.giftCardBalanceTitleTextView).Text, sheet.FindViewById<EditText>(Resource.Id.giftCardNumberEditText).Hint,
                        sheet.FindViewById<EditText>(Resource.Id.giftCardPinEditText).Hint, sheet.FindViewById<Button>(Resource.Id.giftCardCheckButton).Text));
                // Fills both fields, taps check and waits until either the balance text or the
                // error text is non-empty. The two texts are joined, so the result is whichever
                // one was filled.
                string Check(string pin)
                {
                    sheet.FindViewById<EditText>(Resource.Id.giftCardNumberEditText).Text = "6100000000012";
                    sheet.FindViewById<EditText>(Resource.Id.giftCardPinEditText).Text = pin;
                    sheet.FindViewById(Resource.Id.giftCardCheckButton).PerformClick();
                    // WaitFor's result is ignored; if neither text appears, the empty join fails
                    // the caller's assertion.
                    TestApp.WaitFor(() => sheet.FindViewById<TextView>(Resource.Id.giftCardBalanceTextView).Text != "" || sheet.FindViewById<TextView>(Resource.Id.giftCardErrorTextView).Text != "");
                    return sheet.FindViewById<TextView>(Resource.Id.giftCardBalanceTextView).Text + sheet.FindViewById<TextView>(Resource.Id.giftCardErrorTextView).Text;
                }

                // The wrong PIN 1111 is refused with the server's reason.
                Assert.Equal("Карта не найдена или PIN-код неверен", Check("1111"));
                // With PIN 4321 the balance is 1500 ₽; the exact match also shows that the earlier
                // error text was cleared.
                Assert.Equal("1500 ₽", Check("4321"));
            }
            finally
            {
                Leave();
                AccountSteps.SignOut();
            }
        }
    }
}
