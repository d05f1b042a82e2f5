using System.Linq;
using Android.Webkit;
using Android.Widget;
using Lanmerio.Android;
using Xunit;
using static Lanmerio.Tests.Cart.CartSteps;

namespace Lanmerio.Tests.Cart
{
    public class CheckoutTests
    {
        /// <summary>
        /// The success screen's receipt shows the order with its payment status.
        /// </summary>
        private static void Receipt(string name, string status)
        {
            var receipt = Catalog.CatalogSteps.List(Resource.Id.receiptRecyclerView);
            Wait(() => receipt.Holders.Any(h => h.ItemView.FindViewById<TextView>(Resource.Id.name).Text == name
                                                && h.ItemView.FindViewById<TextView>(Resource.Id.status).Text == status), "the receipt does not show the order");
        }

        private static readonly string[] Fruits = { "Яблоко красное", "Груша сочная", "Апельсины", "Бананы" };

        /// <summary>
        /// Checkout: the cart's fruits (566 ₽) ordered for pickup: a promo code the server does not know
        /// shows its message, the one it knows takes 10 % off; a slot of the store's third day
        /// chosen; paying on receipt, the server makes the order from the cart (which empties) for
        /// that slot and the success screen shows it.
        /// </summary>
        [Fact]
        public void Checkout_PromoCodeCheckedByTheServer_OrderMadeFromTheCart()
        {
            var checkout = CheckoutWithFruits(Fruits);
            // Orders another test made before this one are left out.
            var earlier = Carts.Orders.Keys.ToHashSet();
            try
            {
                Assert.Equal("566,00 ₽", checkout.FindViewById<TextView>(Resource.Id.checkoutTotalPrice).Text);
                var promo = checkout.FindViewById<EditText>(Resource.Id.checkoutPromocodeInput);
                if (checkout.FindViewById(Resource.Id.checkoutPromocodeAddButton).Visibility == global::Android.Views.ViewStates.Visible)
                    checkout.FindViewById(Resource.Id.checkoutPromocodeAddButton).PerformClick();
                promo.Text = "WINTER99";
                checkout.FindViewById(Resource.Id.checkoutPromocodeOkButton).PerformClick();
                Wait(() => checkout.FindViewById<TextView>(Resource.Id.checkoutPromocodeError).Text == "Промокод WINTER99 не найден"
                           && checkout.FindViewById(Resource.Id.checkoutPromocodeError).Visibility == global::Android.Views.ViewStates.Visible,
                    "the unknown code's message is not shown");

                promo.Text = "spring10";
                Catalog.CatalogSteps.AfterLastTap();
                checkout.FindViewById(Resource.Id.checkoutPromocodeOkButton).PerformClick();
                Wait(() => checkout.FindViewById<TextView>(Resource.Id.checkoutPromocodeDiscount).Text == "-56,00 ₽"
                           && checkout.FindViewById<TextView>(Resource.Id.checkoutTotalPrice).Text == "510,00 ₽", "the code's discount is not shown");

                // The pickup's date and time chosen among the store's slots: the last day's first (the
                // third day from today; today is not offered once its last slot has begun).
                Catalog.CatalogSteps.AfterLastTap();
                checkout.FindViewById(Resource.Id.checkoutDeliveryDateTimeInput).PerformClick();
                Wait(() => Catalog.CatalogSteps.FindFragment("DeliveryDateTimeDialog")?.View != null, "the date and time did not open");
                var slots = Catalog.CatalogSteps.FindFragment("DeliveryDateTimeDialog").RequireView();
                var days = slots.FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.deliveryDateTimeDates);
                var times = slots.FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.deliveryDateTimeTimes);
                Wait(() => days.Holders.Count >= 2, "the store's days are not offered");
                days.Holders[^1].ItemView.PerformClick();
                Wait(() => times.Holders.Count > 0 && times.Holders[0].ItemView.FindViewById<TextView>(Resource.Id.timeRange).Text != "", "the day's slots are not offered");
                var slot = times.Holders[0].ItemView.FindViewById<TextView>(Resource.Id.timeRange).Text;
                times.Holders[0].ItemView.PerformClick();
                slots.FindViewById(Resource.Id.deliveryDateTimeSaveButton).PerformClick();
                Wait(() => Catalog.CatalogSteps.FindFragment("DeliveryDateTimeDialog") == null, "the date and time did not close");
                Wait(() => checkout.FindViewById<TextView>(Resource.Id.checkoutDeliveryDateTimeInput).Text.EndsWith(slot), "the chosen slot is not shown");

                // "Pay" before a payment method is chosen: the screen's own check asks for one.
                Catalog.CatalogSteps.AfterLastTap();
                checkout.FindViewById(Resource.Id.checkoutPaymentButton).PerformClick();
                Wait(() => checkout.FindViewById<TextView>(Resource.Id.checkoutPaymentsErrorText).Text == "Необходимо выбрать способ оплаты"
                           && checkout.FindViewById(Resource.Id.checkoutPaymentsErrorText).Visibility == global::Android.Views.ViewStates.Visible,
                    "the missing payment method is not pointed out");
                Assert.DoesNotContain(Carts.Orders.Values, o => !earlier.Contains(o.Id) && o.Account == Account.AccountSteps.Accounts.Accounts[Account.AccountSteps.RegisteredPhone] && o.Lines.Count == 4 && o.PaymentType == "offline");

                Pay(checkout, "Оплата при получении");
                Catalog.CatalogSteps.WaitForScreen("CheckoutSuccessFragment");
                var order = Carts.Orders.Values.Single(o => !earlier.Contains(o.Id) && o.Account == Account.AccountSteps.Accounts.Accounts[Account.AccountSteps.RegisteredPhone] && o.Lines.Count == 4 && o.PaymentType == "offline");
                Assert.Equal(510m, order.Total);
                Assert.Equal("SPRING10", order.Commit["receive"]?.Value<string>("promocode")?.ToUpperInvariant());
                Assert.Equal(new long[] { 1, 4, 5, 3 }, order.Lines.Select(l => l.OfferId));
                Assert.Empty(Shopper().Lines);
                var day = System.DateTime.UtcNow.AddHours(3).AddDays(2);
                Assert.Equal($"{day:yyyy-MM-dd}", order.Commit["receive"]?.Value<string>("pickup_date"));
                Assert.Equal($"{day:yyyyMMdd}-{slot.Split('-')[0]}", order.Commit["receive"]?.Value<string>("pickup_time"));
                Receipt($"Заказ №{order.Id}", "Оплата при получении");
            }
            finally
            {
                Leave();
            }
        }

        /// <summary>
        /// Products on sale: the cart and checkout both show the fruits and the green apple at full
        /// prices (735 ₽), their sales (the apple's 30 ₽, the oranges' 20 ₽) as "Скидка" and the 685 ₽ paid.
        /// </summary>
        [Fact]
        public void Checkout_ShowsTheSaleAsTheCartDoes()
        {
            SignInWithEmptyCart();
            try
            {
                AddFromCatalog("Фрукты и овощи", "Фрукты", Fruits.Append("Яблоко зелёное").ToArray());
                OpenCart(5);
                Wait(() => Text(Resource.Id.cartItemsPriceTextView) == "735,00 ₽" && Text(Resource.Id.cartDiscountTextView) == "-50,00 ₽"
                           && Text(Resource.Id.cartTotalPriceTextView) == "685,00 ₽", "the cart's sums are not shown");
                ChoosePickup();
                var checkout = OpenCheckout();
                Wait(() => checkout.FindViewById<TextView>(Resource.Id.checkoutTotalItemsPrice).Text == "735,00 ₽", "checkout's goods are not at full prices");
                Assert.Equal(global::Android.Views.ViewStates.Visible, checkout.FindViewById(Resource.Id.checkoutDiscountLayout).Visibility);
                Assert.Equal("-50,00 ₽", checkout.FindViewById<TextView>(Resource.Id.checkoutDiscount).Text);
                Assert.Equal("685,00 ₽", checkout.FindViewById<TextView>(Resource.Id.checkoutTotalPrice).Text);
            }
            finally
            {
                Leave();
            }
        }

        /// <summary>
        /// Paying online: "pay" opens the payment page; the billing stand-in answers unpaid, so the
        /// user lands on "order not paid". Once the test's own call sets the order paid, "back to
        /// payment" and the page's pay link lead to the success screen, and the order is paid.
        /// </summary>
        [Fact]
        public void PayOnline_Unpaid_ThenPaidByTheTest_Succeeds()
        {
            var checkout = CheckoutWithFruits(Fruits);
            var before = Carts.Orders.Keys.ToList();
            try
            {
                Pay(checkout, "Оплата онлайн");
                Catalog.CatalogSteps.WaitForScreen("CheckoutWebViewFragment");
                var order = Carts.Orders.Values.Single(o => !before.Contains(o.Id) && o.PaymentType == "online" && !o.Paid);
                PayOnBillingPage(TestApp.CurrentScreen().RequireView().FindViewById<WebView>(Resource.Id.web));
                Catalog.CatalogSteps.WaitForScreen("CheckoutOrderNotPaidFragment");
                var notPaid = TestApp.CurrentScreen().RequireView();
                Wait(() => notPaid.FindViewById<TextView>(Resource.Id.checkoutOrderNotPaidTitle).Text == $"Заказ №{order.Id} не оплачен", "the unpaid order is not shown");
                Assert.Matches("^566[.,]00 ₽, оплата онлайн$", notPaid.FindViewById<TextView>(Resource.Id.priceText).Text);
                Assert.False(order.Confirmed);

                Carts.SetPaid(order.Id);
                Catalog.CatalogSteps.AfterLastTap();
                notPaid.FindViewById(Resource.Id.returnToPaymentButton).PerformClick();
                Catalog.CatalogSteps.WaitForScreen("CheckoutWebViewFragment");
                PayOnBillingPage(TestApp.CurrentScreen().RequireView().FindViewById<WebView>(Resource.Id.web));
                Catalog.CatalogSteps.WaitForScreen("CheckoutSuccessFragment");
                Assert.True(order.Confirmed);
                Receipt($"Заказ №{order.Id}", "Оплачен");
            }
            finally
            {
                Leave();
            }
        }
    }
}
