/*
 * Checks delayed points from two places. The card's info button opens the informer, whose rules
 * link opens the info page. The card's delayed-points line opens the purchase history, which holds
 * a single store purchase. That purchase's receipt shows the delayed amount of + 25,00, and its
 * own info button opens the same informer, which the close icon dismisses. Leave in finally runs
 * whatever fails.
 */
using System.Linq;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android;
using Xunit;
using static Lanmerio.Tests.Loyalty.LoyaltySteps;

namespace Lanmerio.Tests.Loyalty
{
    public class DelayedPointsTests
    {
        [Fact]
        public void DelayedPoints_ListTheirPurchase_AndTheInformerExplainsThem_FromTheCardAndTheReceipt()
        {
            try
            {
                var tab = OpenCardTab();
                System.Threading.Thread.Sleep(350);
                tab.RequireView().FindViewById(Resource.Id.loyalty_card_view_delayed_points_info).PerformClick();
                var informer = Dialog("DelayedPointsInformerFragment");
                Assert.Equal("Неактивные баллы", Text(informer, Resource.Id.title));
                // Its link opens the programme's rules in the tab.
                Assert.True(informer.RequireView().FindViewById<TextView>(Resource.Id.description).PerformSpanClick("правилами программы лояльности"));
                Assert.True(TestApp.WaitFor(() => Screen() == "InfoPageFragment"));
                Back(tab);

                // The points waiting to be booked list the purchase they came with.
                var history = Tap(tab, Resource.Id.loyalty_card_view_delayed_points, "MyPurchasesFragment");
                var list = history.RequireView().FindViewById<RecyclerView>(Resource.Id.my_purchases_list);
                // Only rows with a nameLabel count as purchases, and there must be exactly one.
                Assert.True(TestApp.WaitFor(() => Texts(list, Resource.Id.nameLabel).SequenceEqual(new[] { "Покупка в магазине" })));
                System.Threading.Thread.Sleep(350);
                // Holders is copied with ToArray before the search, and the first row that has a
                // nameLabel is tapped, skipping rows without one.
                list.Holders.ToArray().First(h => h.ItemView.FindViewById<TextView>(Resource.Id.nameLabel) != null).ItemView.PerformClick();
                Assert.True(TestApp.WaitFor(() => Screen() == "PurchaseDetailsFragment"));
                var receipt = TestApp.CurrentScreen();
                Assert.True(TestApp.WaitFor(() => Text(receipt, Resource.Id.purchase_details_delayed_points) == "+ 25,00"));
                System.Threading.Thread.Sleep(350);
                receipt.RequireView().FindViewById(Resource.Id.purchase_details_delayed_info).PerformClick();
                informer = Dialog("DelayedPointsInformerFragment");
                informer.RequireView().FindViewById(Resource.Id.closeIconView).PerformClick();
                // IsAdded turning false shows that the informer was removed, not just hidden.
                Assert.True(TestApp.WaitFor(() => !informer.IsAdded));
            }
            finally
            {
                Leave();
            }
        }
    }
}
