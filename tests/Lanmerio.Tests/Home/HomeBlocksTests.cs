using Android.Widget;
using Lanmerio.Android;
using Lanmerio.Tests.Account;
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
                AccountSteps.SignIn();
                // The signed-in user starts the app again: home's card is the account's.
                Relaunch();
                StartHome();
                var home = TestApp.CurrentScreen();
                Assert.True(TestApp.WaitFor(() => LoyaltySteps.Text(home, Resource.Id.loyalty_card_view_epoints) == "20"));

                LoyaltySteps.Back(home, LoyaltySteps.Tap(home, Resource.Id.loyalty_card_view_points_layout, "MyPurchasesFragment"));
                LoyaltySteps.Back(home, LoyaltySteps.Tap(home, Resource.Id.receiveMethodFavoritesButton, "FavoritesFragment"));
                LoyaltySteps.Back(home, LoyaltySteps.Tap(home, Resource.Id.shopsCardBtn, "StoresFragment"));
                LoyaltySteps.Back(home, LoyaltySteps.Tap(home, Resource.Id.suggestionBtn, "MyOffersFragment"));

                System.Threading.Thread.Sleep(350);
                home.RequireView().FindViewById<TextView>(Resource.Id.receiveMethodEmptyButton).PerformClick();
                Assert.True(TestApp.WaitFor(() => Find("AddressFragment")?.View != null));
            }
            finally
            {
                AccountSteps.CloseDialogs();
                AccountSteps.SignOut();
            }
        }
    }
}
