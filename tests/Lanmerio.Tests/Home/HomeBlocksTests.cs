/*
 * Signs in with an empty cart and relaunches, so home loads for that account, then checks that
 * home's loyalty card shows the account's balance of 20. It then taps each of home's blocks and
 * returns to home. The receive-method block comes last, because the favourites button appears only
 * once pickup has been chosen in the address sheet. CartSteps.Leave sits in finally so it runs
 * even when an assertion fails.
 */
using Lanmerio.Android;
using Lanmerio.Tests.Cart;
using Lanmerio.Tests.Loyalty;
using Xunit;
using static Lanmerio.Tests.Home.HomeSteps;

namespace Lanmerio.Tests.Home
{
    public class HomeBlocksTests
    {
        [Fact]
        public void SignedInHome_ShowsTheCardsBalance_AndItsBlocksOpenTheirScreens()
        {
            try
            {
                CartSteps.SignInWithEmptyCart();
                // The signed-in user starts the app again: home's card is the account's.
                Relaunch();
                StartHome();
                var home = TestApp.CurrentScreen();
                Assert.True(TestApp.WaitFor(() => LoyaltySteps.Text(home, Resource.Id.loyalty_card_view_epoints) == "20"
                                                  && home.RequireView().FindViewById(Resource.Id.loyalty_card_view).IsShown));

                // Each line taps a block, expecting the named fragment, and hands what Tap returns
                // to Back, which brings the user to home before the next tap.
                LoyaltySteps.Back(home, LoyaltySteps.Tap(home, Resource.Id.loyalty_card_view_points_layout, "MyPurchasesFragment"));
                LoyaltySteps.Back(home, LoyaltySteps.Tap(home, Resource.Id.shopsCardBtn, "StoresFragment"));
                LoyaltySteps.Back(home, LoyaltySteps.Tap(home, Resource.Id.suggestionBtn, "MyOffersFragment"));

                // The receive method's button opens the address sheet; once pickup is chosen there, favourites show.
                CartSteps.PickupIn(CartSteps.OpenAddressSheetFromHome(), "Магазин на Тверской");
                CartSteps.Wait(() => home.RequireView().FindViewById(Resource.Id.receiveMethodFavoritesButton).IsShown, "home does not offer favourites");
                LoyaltySteps.Back(home, LoyaltySteps.Tap(home, Resource.Id.receiveMethodFavoritesButton, "FavoritesFragment"));
            }
            finally
            {
                CartSteps.Leave();
            }
        }
    }
}
