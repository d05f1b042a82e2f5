/*
 * Opens the loyalty tab and checks the card's code, balance, expiry line and delayed-points line.
 * It then taps each of the tab's links and returns, ending on the add-card button, which opens the
 * plastic-card reattach sheet. Leave in finally runs whatever fails.
 */
using System;
using Android.Views;
using Android.Widget;
using Lanmerio.Android;
using Xunit;
using static Lanmerio.Tests.Loyalty.LoyaltySteps;

namespace Lanmerio.Tests.Loyalty
{
    public class LoyaltyTabTests
    {
        [Fact]
        public void LoyaltyTab_ShowsTheCardAndItsBalance_AndOpensItsScreens()
        {
            try
            {
                var tab = OpenCardTab();
                var code = tab.RequireView().FindViewById<ImageView>(Resource.Id.loyalty_card_view_code);
                // Only the start of the code's description is compared with the card number; the
                // rest may hold anything.
                Assert.True(TestApp.WaitFor(() => code.ContentDescription?.StartsWith(Card().Number) == true));
                Assert.Equal("20", Text(tab, Resource.Id.loyalty_card_view_epoints));
                // The nearest batch to expire: 50 and 30 points in ten days.
                Assert.True(TestApp.WaitFor(() => Text(tab, Resource.Id.loyalty_card_view_points_burning) == $"Потратьте 80 баллов до {DateTime.Today.AddDays(10):M}"));
                Assert.True(TestApp.WaitFor(() => Text(tab, Resource.Id.loyalty_card_view_delayed_points) == "Скоро станут активны 25 баллов "));

                Back(tab, Tap(tab, Resource.Id.loyalty_card_view_points_layout, "MyPurchasesFragment"));
                Back(tab, Tap(tab, Resource.Id.loyalty_card_view_points_burning, "LoyaltyCardPointsExpirationFragment"));
                Back(tab, Tap(tab, Resource.Id.navigation_loyalty_rules, "InfoPageFragment"));
                Back(tab, Tap(tab, Resource.Id.loyalty_tab_fragment_faq, "FAQFragment"));
                Back(tab, Tap(tab, Resource.Id.loyalty_tab_all_offers_text_view, "MyOffersFragment"));
                Back(tab, Tap(tab, Resource.Id.loyalty_tab_fragment_points_button, "LoyaltyPointsTransferOptionsFragment"));

                tab.RequireView().FindViewById(Resource.Id.navigation_add_card).PerformClick();
                // Only the opening of the sheet is checked; the fragment is not used further.
                Dialog("LoyaltyCardReattachPlasticFragment");
            }
            finally
            {
                Leave();
            }
        }
    }
}
