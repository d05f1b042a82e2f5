/*
 * Drives the orders screens through the test app and checks them against the fake server's orders:
 * the list, one order's details, and the cancel flow with its two bottom sheets. Each test opens
 * the list through OrdersSteps. It finds rows by a text they show and asserts on all the texts a
 * row holds. Every test signs out in its finally block, so no sign-in done by the steps carries
 * into the next test.
 */
using System.Linq;
using Android.Views;
using Android.Widget;
using Lanmerio.Android;
using Lanmerio.Common.Profile.Orders.Enums;
using Lanmerio.Tests.Account;
using Xunit;

namespace Lanmerio.Tests.Orders
{
    public class OrdersTests
    {
        [Fact]
        public void OrdersList_ShowsTheShoppersOrders_ReadyOnesInOneStoreAsOneCard()
        {
            try
            {
                var orders = OrdersSteps.OpenOrders();
                // Orders 5003 and 5004 are ready in the same store, so the list merges them into
                // one card found by its header. The card carries both order numbers, the shared
                // pickup slot and the arrival button.
                var card = OrdersSteps.Texts(OrdersSteps.Row(orders, Resource.Id.ordersRecyclerView, "2 заказа готовы к выдаче").ItemView);
                Assert.Contains("Заказ №5003", card);
                Assert.Contains("Заказ №5004", card);
                Assert.Contains("самовывоз Ланмерио Тверская • 8 декабря 14:00-16:00", card);
                Assert.Contains("Я на месте", card);

                var order = OrdersSteps.Texts(OrdersSteps.Row(orders, Resource.Id.ordersRecyclerView, "Заказ №5001").ItemView);
                // Texts holding a colon are dropped, except the pickup line, whose times contain
                // colons. This lets the number, status, item count, sum, date and slot be checked
                // exactly and in order.
                Assert.Equal(new[] { "Заказ №5001", "Новый", "2 товара", "371,50 ₽", "10 декабря 2026", "Самовывоз 11 декабря 10:00-12:00" },
                    order.Where(t => !t.Contains(':') || t.StartsWith("Самовывоз")).ToArray());
                var delivered = OrdersSteps.Texts(OrdersSteps.Row(orders, Resource.Id.ordersRecyclerView, "Заказ №5002").ItemView);
                Assert.Contains("Собирается", delivered);
                Assert.Contains("Доставка 10 декабря 18:00-20:00", delivered);
                OrdersSteps.Row(orders, Resource.Id.ordersRecyclerView, "Заказ №5005");
                OrdersSteps.Row(orders, Resource.Id.ordersRecyclerView, "Заказ №5006");
                // Five row holders: the merged card for 5003 and 5004, plus 5001, 5002, 5005 and
                // 5006.
                Assert.Equal(5, orders.FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.ordersRecyclerView).Holders.Count);
            }
            finally
            {
                AccountSteps.SignOut();
            }
        }

        [Fact]
        public void OrderDetails_ShowTheOrdersStatusAndProducts()
        {
            try
            {
                var details = OrdersSteps.OpenOrder(OrdersSteps.OpenOrders(), 5001);
                // The details screen's header is the view with id ItemView; order 5001 shows as
                // new there.
                var header = OrdersSteps.Texts(details.FindViewById(Resource.Id.ItemView));
                Assert.Contains("Новый", header);
                var apples = OrdersSteps.Texts(OrdersSteps.Row(details, Resource.Id.ProductsRecycler, "Яблоко красное").ItemView);
                // The line total is the price per kilo times the weight: 129.00 × 1.5 = 193.50.
                Assert.Equal(new[] { "Яблоко красное", "193.50 ₽", "129.00 ₽/кг.", "1,5 кг" }, apples);
                Assert.Contains("2 шт.", OrdersSteps.Texts(OrdersSteps.Row(details, Resource.Id.ProductsRecycler, "Молоко 3,2%").ItemView));
                Assert.Equal("Ланмерио Тверская", details.FindViewById<TextView>(Resource.Id.ShopNameValueTextView).Text);
                // A new order can still be cancelled and isn't ready for pickup, so the cancel
                // button shows and the ready block is gone.
                Assert.Equal(ViewStates.Visible, details.FindViewById(Resource.Id.CancelOrderButton).Visibility);
                Assert.Equal(ViewStates.Gone, details.FindViewById(Resource.Id.ReadyToReceiveLayout).Visibility);
            }
            finally
            {
                AccountSteps.SignOut();
            }
        }

        [Fact]
        public void CancelAnOrder_Confirmed_WithOneOfTheServersReasons_TheOrderShowsCancelled()
        {
            try
            {
                var details = OrdersSteps.OpenOrder(OrdersSteps.OpenOrders(), 5001);
                details.FindViewById<Button>(Resource.Id.CancelOrderButton).PerformClick();
                // Cancelling takes two sheets: a yes/no confirmation first, then the list of
                // reasons.
                OrdersSteps.Sheet("AskDoYouWantToCancelOrderFragment").RequireView().FindViewById<Button>(Resource.Id.approveButton).PerformClick();

                var reasons = OrdersSteps.Sheet("AskForOrderCancellationReasonFragment").RequireView();
                var proceed = reasons.FindViewById<Button>(Resource.Id.proceedButton);
                // Proceed stays disabled until a reason is chosen.
                Assert.False(proceed.Enabled);
                OrdersSteps.Row(reasons, Resource.Id.possibleReasonsRecyclerView, "Нашёл(ла) дешевле").ItemView.PerformClick();
                Assert.True(TestApp.WaitFor(() => proceed.Enabled));
                proceed.PerformClick();

                // The fake server records the cancellation under the chosen reason's id, 2 for
                // this reason, and marks the order cancelled for the registered phone.
                Assert.True(TestApp.WaitFor(() => OrdersSteps.Orders.Cancellations.TryGetValue(5001, out var c) && c.ReasonId == 2));
                Assert.Equal(CustomerStatus.Canceled, OrdersSteps.Orders.Find(AccountSteps.RegisteredPhone, 5001).CustomerStatus);
                // The details screen that is already open picks up the new status: its header
                // reads cancelled and the cancel button hides.
                Assert.True(TestApp.WaitFor(() => OrdersSteps.Texts(details.FindViewById(Resource.Id.ItemView)).Contains("Отменён")
                                                  && details.FindViewById(Resource.Id.CancelOrderButton).Visibility == ViewStates.Gone));
            }
            finally
            {
                AccountSteps.SignOut();
            }
        }
    }
}
