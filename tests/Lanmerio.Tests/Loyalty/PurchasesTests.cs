/*
 * Opens the card's purchase history from the points layout on the card tab and checks the three
 * operations newest first, with amounts in ru-RU form. It then filters to orders and back, and
 * opens the store purchase's receipt with its products, totals and points. The list's first row
 * holds the filters, a nested RecyclerView, ahead of the operation rows. Leave runs in finally.
 */
using System.Linq;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android;
using Xunit;
using static Lanmerio.Tests.Loyalty.LoyaltySteps;

namespace Lanmerio.Tests.Loyalty
{
    public class PurchasesTests
    {
        [Fact]
        public void Purchases_ListTheCardsOperationsNewestFirst_FilterByType_AndAPurchaseOpensItsReceipt()
        {
            try
            {
                var history = Tap(OpenCardTab(), Resource.Id.loyalty_card_view_points_layout, "MyPurchasesFragment");
                var list = history.RequireView().FindViewById<RecyclerView>(Resource.Id.my_purchases_list);
                Assert.True(TestApp.WaitFor(() => Texts(list, Resource.Id.nameLabel).Length == 3));
                Assert.Equal(new[] { "Покупка в магазине", "Заказ", "Сгорание баллов" }, Texts(list, Resource.Id.nameLabel));
                // Rows without a nameLabel, such as the filters row, give null through the
                // null-conditional and are passed over.
                var purchase = list.Holders.ToArray().First(h => h.ItemView.FindViewById<TextView>(Resource.Id.nameLabel)?.Text == "Покупка в магазине").ItemView;
                // Amounts read as the phone's locale (ru-RU) writes them: a no-break space between thousands, a decimal comma.
                Assert.Equal("1\u00a0250,50 ₽", purchase.FindViewById<TextView>(Resource.Id.purchaseTotalLabel).Text);
                Assert.Equal("+62,00", purchase.FindViewById<TextView>(Resource.Id.pointsValueLabel).Text);

                // The orders' filter leaves the order alone.
                var filters = list.Holders[0].ItemView.FindViewById<RecyclerView>(Resource.Id.my_purchases_filters_list);
                // Filter index 2 is the orders one, as the single "Заказ" row that follows shows;
                // index 0 brings all three back.
                filters.Holders[2].ItemView.PerformClick();
                Assert.True(TestApp.WaitFor(() => Texts(list, Resource.Id.nameLabel).SequenceEqual(new[] { "Заказ" })));
                // The filters row is read again from the list's first holder instead of being
                // reused, so the tap reaches the row the list holds after filtering.
                filters = list.Holders[0].ItemView.FindViewById<RecyclerView>(Resource.Id.my_purchases_filters_list);
                filters.Holders[0].ItemView.PerformClick();
                Assert.True(TestApp.WaitFor(() => Texts(list, Resource.Id.nameLabel).Length == 3));

                list.Holders.ToArray().First(h => h.ItemView.FindViewById<TextView>(Resource.Id.nameLabel)?.Text == "Покупка в магазине").ItemView.PerformClick();
                Assert.True(TestApp.WaitFor(() => Screen() == "PurchaseDetailsFragment"));
                var receipt = TestApp.CurrentScreen();
                var products = receipt.RequireView().FindViewById<RecyclerView>(Resource.Id.purchase_details_products_list);
                Assert.True(TestApp.WaitFor(() => Texts(products, Resource.Id.purchase_product_name).SequenceEqual(new[] { "Яблоки сезонные", "Сыр полутвердый" })));
                // Unit price times count: 199,90 × 2 = 399,80, the line's price below.
                Assert.Equal("199,90 ₽/шт · 2 шт", products.Holders[0].ItemView.FindViewById<TextView>(Resource.Id.purchase_product_unit_price).Text);
                Assert.Equal("399,80 ₽", products.Holders[0].ItemView.FindViewById<TextView>(Resource.Id.purchase_product_price).Text);
                // Two product rows give "2 товара", the word agreeing with the count.
                Assert.Equal("2 товара", Text(receipt, Resource.Id.purchase_details_products_count));
                Assert.Equal("Дата и время покупки", Text(receipt, Resource.Id.purchase_details_date_title));
                Assert.Equal("1\u00a0250,50 ₽", Text(receipt, Resource.Id.purchase_details_sum));
                Assert.Equal("+62,00", Text(receipt, Resource.Id.purchase_details_added_points));
                // Delayed points carry a space after the sign, unlike the added points.
                Assert.Equal("+ 25,00", Text(receipt, Resource.Id.purchase_details_delayed_points));
            }
            finally
            {
                Leave();
            }
        }
    }
}
