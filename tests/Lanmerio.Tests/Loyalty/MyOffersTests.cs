/*
 * Drives the card tab's offers list from end to end. It opens the list from the card tab and
 * checks that only the region's personal offer is listed, with its own period. It then opens that
 * offer's promotion page and goes back, checking that the card tab's offers counter is hidden once
 * the offer has been seen. Leave runs in finally, so the test exits the same way when an assertion
 * throws.
 */
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android;
using Xunit;
using static Lanmerio.Tests.Loyalty.LoyaltySteps;

namespace Lanmerio.Tests.Loyalty
{
    public class MyOffersTests
    {
        [Fact]
        public void MyOffers_ListTheRegionsPersonalOffers_AndAnOfferOpensItsPromotion_MarkedSeen()
        {
            try
            {
                var tab = OpenCardTab();
                var offers = Tap(tab, Resource.Id.loyalty_tab_all_offers_text_view, "MyOffersFragment");
                var list = offers.RequireView().FindViewById<RecyclerView>(Resource.Id.my_offers_list);
                // The list fills asynchronously, so the titles are compared only after at least
                // one has appeared; comparing at once could read an empty array.
                Assert.True(TestApp.WaitFor(() => Texts(list, Resource.Id.promotion_carousel_page_collection_view_title).Length > 0));
                // The region's personal offer only: the other region's is not offered here.
                Assert.Equal(new[] { "Тройные баллы на кофе" }, Texts(list, Resource.Id.promotion_carousel_page_collection_view_title));
                // The period is the offer's own, as the server sends it.
                Assert.Equal(new[] { "с 10.12.2026 до 10.01.2027" }, Texts(list, Resource.Id.promotion_carousel_page_collection_view_date));

                list.Holders[0].ItemView.PerformClick();
                Assert.True(TestApp.WaitFor(() => Screen() == "PromotionFragment"));
                var page = TestApp.CurrentScreen();
                Assert.True(TestApp.WaitFor(() => Text(page, Resource.Id.textView_toolbarTitle) == "Тройные баллы на кофе"));

                Back(tab);
                Assert.True(TestApp.WaitFor(() => tab.RequireView().FindViewById(Resource.Id.loyalty_tab_fragment_offers_counter).Visibility == ViewStates.Gone));
            }
            finally
            {
                Leave();
            }
        }
    }
}
