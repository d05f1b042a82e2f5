using System.Linq;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.App;
using Lanmerio.Android;
using Lanmerio.Common.Profile.Orders.Enums;
using Lanmerio.Tests.Account;
using Lanmerio.Tests.Cart;
using Lanmerio.Tests.Catalog;
using Xunit;

namespace Lanmerio.Tests.Orders
{
    /// <summary>
    /// Home's orders block: the home screen's card of the shopper's one active order.
    /// </summary>
    public class HomeOrdersTests
    {
        /// <summary>
        /// The home screen pulled to refresh (it loaded as a guest's before the sign-in), once it
        /// shows the card of that order.
        /// </summary>
        private static View Card(string number)
        {
            var home = TestApp.CurrentScreen().RequireView();
            home.FindViewById<AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout>(Resource.Id.swipe_refresh_layout).PerformRefresh();
            CartSteps.Wait(() => home.FindViewById(Resource.Id.homeOrderCard).IsShown
                                 && home.FindViewById<TextView>(Resource.Id.numberTextView).Text == number, $"the home screen does not show {number}");
            return home;
        }

        private static void OnlyActive(int? id) =>
            OrdersSteps.Orders.Orders[AccountSteps.RegisteredPhone].RemoveAll(o => o.Id != id && o.CustomerStatus is CustomerStatus.New or CustomerStatus.InProgress or CustomerStatus.Ready);

        /// <summary>
        /// The one active order (5001) shows on the card with its total and pickup time; a tap
        /// opens its details; the card's action puts its lines in the cart and opens the cart.
        /// </summary>
        [Fact]
        public void HomeOrderCard_OpensTheOrder_AndRepeatsIt()
        {
            try
            {
                OrdersSteps.SignIn(s =>
                {
                    OnlyActive(5001);
                    OrdersSteps.EmptyCart(s);
                });
                var home = Card("Заказ №5001");
                Assert.Equal("371,50 ₽", home.FindViewById<TextView>(Resource.Id.priceTextView).Text);
                Assert.Equal("11 декабря 10:00-12:00", home.FindViewById<TextView>(Resource.Id.deliveryTimeTextView).Text);
                home.FindViewById(Resource.Id.homeOrderCard).PerformClick();
                CatalogSteps.WaitForScreen("OrderDetailsFragment");
                CartSteps.Wait(() => OrdersSteps.Texts(TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.ContentLinearLayout)).Contains("Заказ №5001"), "the order's details are not shown");

                // Back on home (a popup home queued meanwhile is closed first).
                CatalogSteps.LeaveToHome();
                CatalogSteps.WaitForScreen("HomeFragment");
                CatalogSteps.AfterLastTap();
                TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.repeatOrderView).PerformClick();
                CartSteps.Wait(() => CartSteps.Shopper().Lines.Select(l => l.OfferId).OrderBy(i => i).SequenceEqual(new long[] { 1, 8 }), "the order's lines did not reach the cart");
                CatalogSteps.WaitForScreen("CartFragment");
            }
            finally
            {
                OrdersSteps.Orders.Reset();
                CartSteps.Leave();
            }
        }

        /// <summary>
        /// With no active order, the home screen offers to repeat the last completed one (5005,
        /// oranges): its lines go to the cart.
        /// </summary>
        [Fact]
        public void HomeWithNoActiveOrder_RepeatsTheLastCompletedOne()
        {
            try
            {
                OrdersSteps.SignIn(s =>
                {
                    OnlyActive(null);
                    OrdersSteps.EmptyCart(s);
                });
                var home = TestApp.CurrentScreen().RequireView();
                home.FindViewById<AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout>(Resource.Id.swipe_refresh_layout).PerformRefresh();
                var repeat = home.FindViewById(Resource.Id.repeatCompletedOrderView);
                CartSteps.Wait(() => repeat.IsShown, "the last completed order is not offered");
                Assert.Equal(ViewStates.Gone, home.FindViewById(Resource.Id.homeOrdersBlock).Visibility);
                repeat.PerformClick();
                CartSteps.Wait(() => CartSteps.Shopper().Lines.Select(l => l.OfferId).SequenceEqual(new long[] { 5 }), "the order's lines did not reach the cart");
                CatalogSteps.WaitForScreen("CartFragment");
            }
            finally
            {
                OrdersSteps.Orders.Reset();
                CartSteps.Leave();
            }
        }

        /// <summary>
        /// An active order awaiting online payment: the card shows its slot's hours, its action opens
        /// its payment page (the billing stand-in's), which answers unpaid, and "order not paid" shows the order.
        /// </summary>
        [Fact]
        public void HomeOrderCard_AnOrderAwaitingPayment_OpensItsPaymentPage()
        {
            string id = null;
            try
            {
                OrdersSteps.SignIn(s =>
                {
                    OnlyActive(null);
                    id = OrdersSteps.MadeUnpaid(s);
                });
                var home = Card($"Заказ №{id}");
                Assert.EndsWith(" 20:00-22:00", home.FindViewById<TextView>(Resource.Id.deliveryTimeTextView).Text);
                home.FindViewById(Resource.Id.repeatOrderView).PerformClick();
                CatalogSteps.WaitForScreen("CheckoutWebViewFragment");
                var page = TestApp.CurrentScreen().RequireView().FindViewById<WebView>(Resource.Id.web);
                Assert.Equal($"https://pay.shop.example/billing/{id}", page.Url);
                CartSteps.PayOnBillingPage(page);
                CatalogSteps.WaitForScreen("CheckoutOrderNotPaidFragment");
                CartSteps.Wait(() => CartSteps.Text(Resource.Id.checkoutOrderNotPaidTitle) == $"Заказ №{id} не оплачен", "the unpaid order is not shown");
                Assert.False(CartSteps.Carts.Orders[id].Confirmed);
            }
            finally
            {
                OrdersSteps.Orders.Reset();
                CartSteps.Leave();
            }
        }
    }
}
