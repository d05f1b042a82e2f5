using System.Linq;
using Android.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android;
using Lanmerio.Backend;
using Lanmerio.Tests.Account;
using Lanmerio.Tests.Catalog;
using Lanmerio.Tests.Orders;
using Xunit;
using static Lanmerio.Tests.Cart.CartSteps;

namespace Lanmerio.Tests.Cart
{
    public class CheckoutMoreTests
    {
        private static readonly string[] Fruits = { "Яблоко красное", "Груша сочная", "Апельсины", "Бананы" };

        private static void PearsInStock(double qty) => CatalogState.Of(TestApp.Server.State).Products.Single(p => p.Code == "pear").Stock.Qty = qty;

        /// <summary>
        /// From the cart, "checkout" tapped while the store has run out of a product: the sheet of
        /// unavailable products opens over checkout.
        /// </summary>
        private static View ErrorProducts()
        {
            var cart = TestApp.CurrentScreen().RequireView();
            Repeat(() => cart.FindViewById(Resource.Id.cartCheckoutButton).PerformClick(),
                () => CatalogSteps.FindFragment("ErrorProductsFragment")?.View != null, "the unavailable products were not shown");
            return CatalogSteps.FindFragment("ErrorProductsFragment").RequireView();
        }

        /// <summary>
        /// Checkout: the store has less of the cart's pears than the cart holds (the cart, which lists
        /// a product while any is in stock, lets the order through): checkout lists them as
        /// unavailable; "close" leaves them in the cart and goes back to it, "delete the products"
        /// takes them out of the cart on the server and goes back to the cart.
        /// </summary>
        [Fact]
        public void Checkout_ProductRanOut_ListedUnavailable_ClosedThenDeleted()
        {
            SignInWithEmptyCart();
            try
            {
                AddFromCatalog("Фрукты и овощи", "Фрукты", Fruits);
                OpenCart(4);
                ChoosePickup();
                PearsInStock(0.5);

                var sheet = ErrorProducts();
                Assert.Equal("Товары недоступны для заказа", sheet.FindViewById<TextView>(Resource.Id.title).Text);
                var list = sheet.FindViewById<RecyclerView>(Resource.Id.errorProductsRecyclerView);
                Wait(() => CatalogSteps.Texts(list, Resource.Id.title).SequenceEqual(new[] { "Груша сочная" }), "the pears are not listed");
                CatalogSteps.AfterLastTap();
                sheet.FindViewById(Resource.Id.btnClose).PerformClick();
                CatalogSteps.WaitForScreen("CartFragment");
                Assert.Equal(4, Shopper().Lines.Count);

                sheet = ErrorProducts();
                CatalogSteps.AfterLastTap();
                sheet.FindViewById(Resource.Id.deleteButton).PerformClick();
                Wait(() => Shopper().Lines.Select(l => l.OfferId).SequenceEqual(new long[] { 1, 5, 3 }), "the pears were not deleted on the server");
                CatalogSteps.WaitForScreen("CartFragment");
            }
            finally
            {
                PearsInStock(20);
                Leave();
            }
        }

        /// <summary>
        /// Paid online, the billing stand-in answers unpaid: the user is on "order not paid".
        /// </summary>
        private static (View Screen, CartState.Order Order) NotPaid()
        {
            var checkout = CheckoutWithFruits(Fruits);
            var before = Carts.Orders.Keys.ToHashSet();
            Pay(checkout, "Оплата онлайн");
            CatalogSteps.WaitForScreen("CheckoutWebViewFragment");
            var order = Carts.Orders.Values.Single(o => !before.Contains(o.Id) && o.Account == AccountSteps.Accounts.Accounts[AccountSteps.RegisteredPhone] && o.PaymentType == "online" && !o.Paid && !o.Cancelled);
            PayOnBillingPage(TestApp.CurrentScreen().RequireView().FindViewById<WebView>(Resource.Id.web));
            CatalogSteps.WaitForScreen("CheckoutOrderNotPaidFragment");
            var screen = TestApp.CurrentScreen().RequireView();
            Wait(() => screen.FindViewById<TextView>(Resource.Id.checkoutOrderNotPaidTitle).Text == $"Заказ №{order.Id} не оплачен", "the unpaid order is not shown");
            return (screen, order);
        }

        /// <summary>
        /// Paying online: on "order not paid", closing goes back to the cart (the order took its lines, so it
        /// is empty); the order stays unpaid and not cancelled.
        /// </summary>
        [Fact]
        public void OrderNotPaid_Closed_BackToTheCart()
        {
            try
            {
                var (screen, order) = NotPaid();
                CatalogSteps.AfterLastTap();
                screen.FindViewById(Resource.Id.closeBtn).PerformClick();
                CatalogSteps.WaitForScreen("CartFragment");
                Wait(() => TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.cartEmptyLayout).Visibility == ViewStates.Visible, "the empty cart is not shown");
                Assert.False(order.Cancelled || order.Confirmed);
            }
            finally
            {
                Leave();
            }
        }

        /// <summary>
        /// Paying online: on "order not paid", "cancel the order" confirmed with one of the server's reasons:
        /// the server cancels the order and the orders list opens.
        /// </summary>
        [Fact]
        public void OrderNotPaid_Cancelled_TheServerCancelsIt()
        {
            try
            {
                var (screen, order) = NotPaid();
                CatalogSteps.AfterLastTap();
                screen.FindViewById(Resource.Id.cancelOrderButton).PerformClick();
                OrdersSteps.Sheet("AskDoYouWantToCancelOrderFragment").RequireView().FindViewById<Button>(Resource.Id.approveButton).PerformClick();
                var reasons = OrdersSteps.Sheet("AskForOrderCancellationReasonFragment").RequireView();
                OrdersSteps.Row(reasons, Resource.Id.possibleReasonsRecyclerView, "Нашёл(ла) дешевле").ItemView.PerformClick();
                var proceed = reasons.FindViewById<Button>(Resource.Id.proceedButton);
                Wait(() => proceed.Enabled, "the reason cannot be sent");
                proceed.PerformClick();
                Wait(() => order.Cancelled, "the server did not cancel the order");
                Assert.Equal(2, OrdersSteps.Orders.Cancellations[int.Parse(order.Id)].ReasonId);
                CatalogSteps.WaitForScreen("OrdersFragment");
            }
            finally
            {
                Leave();
            }
        }

        /// <summary>
        /// Paying online: on "order not paid", the cancel sent after the shop has confirmed the order is
        /// refused; the user is told so, and the order is shown again.
        /// </summary>
        [Fact]
        public void OrderNotPaid_CancelRefused_TheOrderIsShownAgain()
        {
            try
            {
                var (screen, order) = NotPaid();
                CatalogSteps.AfterLastTap();
                screen.FindViewById(Resource.Id.cancelOrderButton).PerformClick();
                OrdersSteps.Sheet("AskDoYouWantToCancelOrderFragment").RequireView().FindViewById<Button>(Resource.Id.approveButton).PerformClick();
                var reasons = OrdersSteps.Sheet("AskForOrderCancellationReasonFragment").RequireView();
                OrdersSteps.Row(reasons, Resource.Id.possibleReasonsRecyclerView, "Нашёл(ла) дешевле").ItemView.PerformClick();
                var proceed = reasons.FindViewById<Button>(Resource.Id.proceedButton);
                Wait(() => proceed.Enabled, "the reason cannot be sent");
                order.Confirmed = true;
                proceed.PerformClick();
                OrdersSteps.Sheet("OrderCannotBeCanceledFragment");
                Wait(() => screen.FindViewById(Resource.Id.orderNotPaidAdded).IsShown, "the order is not shown again");
                Assert.False(order.Cancelled);
            }
            finally
            {
                Leave();
            }
        }

        /// <summary>
        /// Checkout: the shopper's card has 370 points; checkout offers at most half of the goods
        /// (283 of the fruits' 566); points added take them off the total, the info button opens
        /// the points informer with the server's text; the order paid on receipt costs the rest and the card loses the
        /// points.
        /// </summary>
        [Fact]
        public void Checkout_PaysWithPoints_TheCardLosesThem()
        {
            TestApp.StartMain();
            var card = AccountSteps.Accounts.Accounts[AccountSteps.RegisteredPhone].Card;
            var seeded = card.Points.ToDictionary(p => p.Key, p => p.Value);
            var checkout = CheckoutWithFruits(Fruits);
            var before = Carts.Orders.Keys.ToHashSet();
            try
            {
                Wait(() => checkout.FindViewById<TextView>(Resource.Id.checkoutPointsAvailable).Text == "Доступно 283 из 370"
                           && checkout.FindViewById(Resource.Id.checkoutPointsAddButton).Visibility == ViewStates.Visible, "the points are not offered");
                CatalogSteps.AfterLastTap();
                checkout.FindViewById(Resource.Id.checkoutPointsAddButton).PerformClick();
                Wait(() => checkout.FindViewById<TextView>(Resource.Id.checkoutTotalPrice).Text == "283,00 ₽"
                           && checkout.FindViewById<EditText>(Resource.Id.checkoutPointsInput).Text == "283", "the points are not taken off the total");

                CatalogSteps.AfterLastTap();
                checkout.FindViewById(Resource.Id.checkoutPointsInfoButton).PerformClick();
                Wait(() => CatalogSteps.FindFragment("CheckoutPointsPaymentInformerFragment")?.View != null, "the points informer did not open");
                var informer = CatalogSteps.FindFragment("CheckoutPointsPaymentInformerFragment").RequireView();
                Assert.Equal("Списание баллов", informer.FindViewById<TextView>(Resource.Id.bottomDialogTitle).Text);
                Assert.Equal("Баллами нельзя оплатить алкоголь и табак, они оплачиваются в магазине. Правила программы",
                    informer.FindViewById<TextView>(Resource.Id.checkoutPointsPaymentInformerDescription).Text);
                CatalogSteps.AfterLastTap();
                informer.FindViewById(Resource.Id.btnClose).PerformClick();
                Wait(() => CatalogSteps.FindFragment("CheckoutPointsPaymentInformerFragment") == null, "the points informer did not close");

                Pay(checkout, "Оплата при получении");
                CatalogSteps.WaitForScreen("CheckoutSuccessFragment");
                var order = Carts.Orders.Values.Single(o => !before.Contains(o.Id) && o.Account?.Phone == AccountSteps.RegisteredPhone && o.Commit["receive"]?.Value<int?>("used_points") == 283);
                Assert.Equal(283m, order.Total);
                Assert.Equal(87m, card.Points.Values.Sum());

                // Back in another tab then closes that tab's screen; the cart keeps its success screen.
                CatalogSteps.OpenProducts("Фрукты и овощи", "Фрукты");
                AndroidHost.PressBack();
                CatalogSteps.WaitForScreen("CatalogFragment");
                TestApp.OpenTab(Resource.Id.cart_graph);
                CatalogSteps.WaitForScreen("CheckoutSuccessFragment");
            }
            finally
            {
                lock (card)
                {
                    card.Points.Clear();
                    foreach (var kind in seeded)
                        card.Points[kind.Key] = kind.Value;
                }
                Leave();
            }
        }

        /// <summary>
        /// Checkout: pickup by car chosen in the cart; the shopper has no car, so checkout offers to add
        /// one; the car typed in the form is saved on the server and becomes the order's car; the
        /// order is made for pickup by car.
        /// </summary>
        [Fact]
        public void Checkout_PickupByCar_ACarAdded()
        {
            try
            {
                TestApp.StartMain();
                OrdersSteps.Cars.Reset();
                OrdersSteps.ServerCars.Clear();
                SignInWithEmptyCart();
                AddFromCatalog("Фрукты и овощи", "Фрукты", Fruits);
                OpenCart(4);
                var sheet = OpenAddressSheet();
                var byCar = sheet.FindViewById(Resource.Id.addressCarPickupRadioButton);
                Wait(() => byCar.Visibility == ViewStates.Visible, "pickup by car is not offered");
                CatalogSteps.AfterLastTap();
                byCar.PerformClick();
                var stores = sheet.FindViewById<RecyclerView>(Resource.Id.addressStoresRecyclerView);
                Wait(() => CatalogSteps.Texts(stores, Resource.Id.storeNameTextView).Contains("Магазин на Тверской"), "the store is not offered");
                CatalogSteps.AfterLastTap();
                CatalogSteps.Tap(stores, Resource.Id.storeNameTextView, "Магазин на Тверской");
                Wait(() => sheet.FindViewById(Resource.Id.addressSaveButton).Enabled, "the store cannot be saved");
                CatalogSteps.AfterLastTap();
                sheet.FindViewById(Resource.Id.addressSaveButton).PerformClick();
                Wait(() => Shopper().Method == Lanmerio.Common.Ecom.AddressStoreSelection.ReceivingMethod.CarPickup, "pickup by car did not reach the server");
                Repeat(() =>
                {
                    TestApp.OpenTab(Resource.Id.navigation_home);
                    TestApp.OpenTab(Resource.Id.cart_graph);
                }, () => TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.cartCheckoutButton).Enabled, "the cart does not allow the order");
                var checkout = OpenCheckout();

                var add = checkout.FindViewById(Resource.Id.checkoutDriveAddCarLayout);
                Wait(() => add.Visibility == ViewStates.Visible, "adding a car is not offered");
                CatalogSteps.AfterLastTap();
                add.PerformClick();
                var form = OrdersSteps.Sheet("AddCarPopupFragment").RequireView();
                CarsTests.Type(form, Resource.Id.carNumberTextInputLayout, "В456ОР199");
                CarsTests.Type(form, Resource.Id.carColorTextInputLayout, "Синяя");
                CarsTests.Type(form, Resource.Id.carBrandTextInputLayout, "Киа");
                CatalogSteps.AfterLastTap();
                form.FindViewById<Button>(Resource.Id.saveButton).PerformClick();
                Wait(() => OrdersSteps.ServerCars.Count == 1 && OrdersSteps.ServerCars[0].CarNumber == "В456ОР199", "the car did not reach the server");
                Wait(() => checkout.FindViewById(Resource.Id.checkoutDriveNumberLayout).Visibility == ViewStates.Visible
                           && checkout.FindViewById<TextView>(Resource.Id.checkoutDriveCarNumber).Text == "В456ОР199"
                           && checkout.FindViewById<TextView>(Resource.Id.checkoutDriveCarDescription).Text == "Синяя Киа", "the car is not the order's");

                Pay(checkout, "Оплата при получении");
                CatalogSteps.WaitForScreen("CheckoutSuccessFragment");
                Assert.Contains(Carts.Orders.Values, o => o.Account?.Phone == AccountSteps.RegisteredPhone && o.Method == Lanmerio.Common.Ecom.AddressStoreSelection.ReceivingMethod.CarPickup);
            }
            finally
            {
                OrdersSteps.Cars.Reset();
                Leave();
            }
        }
    }
}
