using System.Linq;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Lanmerio.Android;
using Lanmerio.Tests.Cart;
using Lanmerio.Tests.Catalog;
using Xunit;

namespace Lanmerio.Tests.Orders
{
    public class OrderDetailsTests
    {
        /// <summary>
        /// Order details: "repeat" on a new order (1.5 kg of apples, 2 bottles of milk) puts its lines in the
        /// shopper's cart on the server and switches to the cart tab, which shows them.
        /// </summary>
        [Fact]
        public void RepeatTheOrder_ItsLinesGoToTheCart_AndTheCartOpens()
        {
            try
            {
                var details = OrdersSteps.OpenOrder(OrdersSteps.OpenOrders(OrdersSteps.EmptyCart), 5001);
                var repeat = details.FindViewById<Button>(Resource.Id.RepeatOrderButton);
                Assert.Equal(ViewStates.Gone, details.FindViewById(Resource.Id.PayButton).Visibility);
                repeat.PerformClick();

                CartSteps.Wait(() => CartSteps.Shopper().Lines.Count == 2, "the order's lines did not reach the cart");
                Assert.Equal(new[] { (1L, 1.5), (8L, 2.0) }, CartSteps.Shopper().Lines.Select(l => (l.OfferId, l.Count)).OrderBy(l => l.OfferId));
                CatalogSteps.WaitForScreen("CartFragment");
                var rows = CatalogSteps.List(Resource.Id.cartItemsRecyclerView);
                CartSteps.Wait(() => CatalogSteps.Texts(rows, Resource.Id.cartItemTitle).OrderBy(t => t).SequenceEqual(new[] { "Молоко 3,2%", "Яблоко красное" }),
                    "the cart does not show the order's lines");
            }
            finally
            {
                CartSteps.Leave();
            }
        }

        /// <summary>
        /// Order details: an order made to pay online and left unpaid shows "pay" in its details; the billing
        /// stand-in answers unpaid, so "order not paid" shows it, and closing that goes back to
        /// the details. Once the test's own call sets it paid, "pay" leads to the success screen.
        /// </summary>
        [Fact]
        public void PayAnUnpaidOrder_NotPaidThenPaidByTheTest()
        {
            string id = null;
            try
            {
                var details = OrdersSteps.OpenOrder(OrdersSteps.OpenOrders(s => id = OrdersSteps.MadeUnpaid(s)), int.Parse(id));
                var pay = details.FindViewById<Button>(Resource.Id.PayButton);
                CartSteps.Wait(() => pay.Visibility == ViewStates.Visible, "pay is not offered");
                Assert.Equal(ViewStates.Gone, details.FindViewById(Resource.Id.RepeatOrderButton).Visibility);
                pay.PerformClick();
                CatalogSteps.WaitForScreen("CheckoutWebViewFragment");
                CartSteps.PayOnBillingPage(TestApp.CurrentScreen().RequireView().FindViewById<WebView>(Resource.Id.web));

                CatalogSteps.WaitForScreen("CheckoutOrderNotPaidFragment");
                var notPaid = TestApp.CurrentScreen().RequireView();
                CartSteps.Wait(() => notPaid.FindViewById<TextView>(Resource.Id.checkoutOrderNotPaidTitle).Text == $"Заказ №{id} не оплачен", "the unpaid order is not shown");
                CatalogSteps.AfterLastTap();
                notPaid.FindViewById(Resource.Id.closeBtn).PerformClick();
                CatalogSteps.WaitForScreen("OrderDetailsFragment");

                CartSteps.Carts.SetPaid(id);
                CatalogSteps.AfterLastTap();
                pay.PerformClick();
                CatalogSteps.WaitForScreen("CheckoutWebViewFragment");
                CartSteps.PayOnBillingPage(TestApp.CurrentScreen().RequireView().FindViewById<WebView>(Resource.Id.web));
                CatalogSteps.WaitForScreen("CheckoutSuccessFragment");
                Assert.True(CartSteps.Carts.Orders[id].Confirmed);
            }
            finally
            {
                CartSteps.Leave();
            }
        }

        /// <summary>
        /// An order whose 15 minutes to pay are over (5006, made days ago): leaving its payment
        /// page, "order not paid" closes itself and the user is back on the details.
        /// </summary>
        [Fact]
        public void PayAnOrderPastItsTimeToPay_NotPaidClosesBackToTheDetails()
        {
            try
            {
                var details = OrdersSteps.OpenOrder(OrdersSteps.OpenOrders(), 5006);
                var pay = details.FindViewById<Button>(Resource.Id.PayButton);
                CartSteps.Wait(() => pay.Visibility == ViewStates.Visible, "pay is not offered");
                pay.PerformClick();
                CatalogSteps.WaitForScreen("CheckoutWebViewFragment");
                CatalogSteps.AfterLastTap();
                global::Android.App.AndroidHost.PressBack();
                CatalogSteps.WaitForScreen("OrderDetailsFragment");
                Assert.Same(details, TestApp.CurrentScreen().View);
            }
            finally
            {
                CartSteps.Leave();
            }
        }
    }
}
