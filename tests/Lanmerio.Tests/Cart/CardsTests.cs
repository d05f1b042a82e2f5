/*
 * Checks the profile's bank card list and the pay service screen for the signed-in registered
 * user. The tests start the app, sign in, and walk back to the profile with at most five Back
 * presses. The card test empties the server's card store for the user's account, adds a card
 * through the bank's web form, and removes it again. The pay service tests read the cashback
 * balance the server's seed holds, and one sets it to zero after the profile has offered the
 * service. Every test ends in Leave.
 */
using System.Linq;
using Android.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android;
using Lanmerio.Tests.Account;
using Lanmerio.Tests.Catalog;
using Xunit;
using static Lanmerio.Tests.Cart.CartSteps;

namespace Lanmerio.Tests.Cart
{
    public class CardsTests
    {
        /// <summary>
        /// Bank cards: "Мои карты" in the profile lists no card; a card added on the bank's form (a wrong
        /// number first, which the form refuses) is listed masked, and removed after the
        /// confirmation; the bank's list follows.
        /// </summary>
        [Fact]
        public void BankCards_Added_Listed_Removed()
        {
            TestApp.StartMain();
            AccountSteps.SignIn();
            var account = AccountSteps.User.Profile.MagentoAccountId.ToString();
            // Removing the account's entry gives an empty card list however earlier runs ended;
            // the key is the account id as a string.
            Carts.Cards.TryRemove(account, out _);
            try
            {
                TestApp.OpenTab(Resource.Id.profile_graph);
                // Five Back presses is the most the loop allows before giving up on reaching the
                // profile screen.
                for (var i = 0; i < 5 && TestApp.CurrentScreen().GetType().Name != "ProfileFragment"; i++)
                    AndroidHost.PressBack();
                TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.ncv_user_cards).PerformClick();
                CatalogSteps.WaitForScreen("UserCardsFragment");
                var screen = TestApp.CurrentScreen().RequireView();
                Wait(() => screen.FindViewById(Resource.Id.userCardsEmptyLayout).Visibility == ViewStates.Visible, "the empty list is not shown");

                // AfterLastTap is called before each tap in these tests; the tap follows at once.
                CatalogSteps.AfterLastTap();
                screen.FindViewById(Resource.Id.userCardsAddButton).PerformClick();
                CatalogSteps.WaitForScreen("UserCardsAddFragment");
                var form = TestApp.CurrentScreen().RequireView().FindViewById<WebView>(Resource.Id.web);
                // The bank's form is a web page; its URL containing "/cards/" shows it has loaded.
                Wait(() => form.Url?.Contains("/cards/") == true, "the bank's form did not open");
                // This number is refused: the form's URL gets an error parameter and the add
                // screen stays open. The next submit with 4111 1111 1111 1111 is accepted.
                SubmitCardForm(form, "4111 1111 1111 1112", "12/30");
                Assert.Contains("error=", form.Url);
                Assert.Equal("UserCardsAddFragment", TestApp.CurrentScreen().GetType().Name);
                SubmitCardForm(form, "4111 1111 1111 1111", "12/30");

                CatalogSteps.WaitForScreen("UserCardsFragment");
                screen = TestApp.CurrentScreen().RequireView();
                var cards = screen.FindViewById<RecyclerView>(Resource.Id.userCardsRecyclerView);
                // The card is listed masked, with the first six and last four digits shown: 4111
                // 1111 1111 1111 becomes "4111 11•• •••• 1111".
                Wait(() => CatalogSteps.Texts(cards, Resource.Id.userCardPan).SequenceEqual(new[] { "4111 11•• •••• 1111" }), "the card is not listed");
                Assert.Equal("VISA", cards.Holders[0].ItemView.FindViewById<TextView>(Resource.Id.userCardScheme).Text);

                CatalogSteps.AfterLastTap();
                cards.Holders[0].ItemView.FindViewById(Resource.Id.userCardDeleteButton).PerformClick();
                Confirm();
                // The server's card store is checked first, then the screen, so a list that only
                // hides the card locally would not pass.
                Wait(() => Carts.Cards[account].Count == 0, "the card was not removed at the bank");
                Wait(() => screen.FindViewById(Resource.Id.userCardsEmptyLayout).Visibility == ViewStates.Visible, "the list still shows the card");
            }
            finally
            {
                Leave();
            }
        }

        /// <summary>
        /// The pay service: with a cashback balance the profile offers the pay service; its screen shows the
        /// balance the pay service's server holds for the user.
        /// </summary>
        [Fact]
        public void PayService_ShowsTheUsersCashbackBalance()
        {
            TestApp.StartMain();
            AccountSteps.SignIn();
            try
            {
                TestApp.OpenTab(Resource.Id.profile_graph);
                for (var i = 0; i < 5 && TestApp.CurrentScreen().GetType().Name != "ProfileFragment"; i++)
                    AndroidHost.PressBack();
                var row = TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.ncv_lanmerio_pay);
                Wait(() => row.Visibility == ViewStates.Visible, "the pay service is not offered");
                CatalogSteps.AfterLastTap();
                row.PerformClick();
                CatalogSteps.WaitForScreen("LanmerioPayFragment");
                // 250 ₽ is the value the seed holds for the registered phone, and the failure test
                // below restores that same value.
                Wait(() => TestApp.CurrentScreen().RequireView().FindViewById<TextView>(Resource.Id.lanmerioPayBalance).Text == "250 ₽", "the balance is not shown");
                Assert.StartsWith("Баланс на ", TestApp.CurrentScreen().RequireView().FindViewById<TextView>(Resource.Id.lanmerioPayBalanceTimeStamp).Text);
            }
            finally
            {
                Leave();
            }
        }

        /// <summary>
        /// The pay service: the user's cashback spent to nothing since the profile offered the pay service: its
        /// screen shows the "unavailable" popup, and "Понятно" closes both, back to the profile.
        /// </summary>
        [Fact]
        public void PayService_WithNoBalanceLeft_IsUnavailable()
        {
            TestApp.StartMain();
            AccountSteps.SignIn();
            try
            {
                var profile = Profile.ProfileSteps.OpenProfile().RequireView();
                var row = profile.FindViewById(Resource.Id.ncv_lanmerio_pay);
                Wait(() => row.Visibility == ViewStates.Visible, "the pay service is not offered");
                // The balance is set to zero only after the row is visible, so the profile offered
                // the pay service while a balance existed and the screen opened next finds none.
                Carts.Seed["cashback"][AccountSteps.RegisteredPhone] = 0;
                CatalogSteps.AfterLastTap();
                row.PerformClick();
                var popup = Orders.OrdersSteps.Sheet("LanmerioPayUnavailablePopupFragment").RequireView();
                Assert.Equal("Понятно", popup.FindViewById<Button>(Resource.Id.lanmerioPayUnavailableButton).Text);
                popup.FindViewById(Resource.Id.lanmerioPayUnavailableButton).PerformClick();
                // Both the popup and the pay screen must close, leaving the profile as the current
                // screen.
                Wait(() => !Orders.OrdersSteps.Shown("LanmerioPayUnavailablePopupFragment") && TestApp.CurrentScreen().GetType().Name == "ProfileFragment",
                    "the unavailable pay service did not close");
            }
            finally
            {
                // Restoring the seed to 250 keeps the balance the other pay service test expects.
                Carts.Seed["cashback"][AccountSteps.RegisteredPhone] = 250;
                Leave();
            }
        }
    }
}
