using System;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android;
using Lanmerio.Backend;
using Lanmerio.Common.Ecom.AddressStoreSelection;
using Lanmerio.Tests.Account;
using Lanmerio.Tests.Catalog;
using Microsoft.Extensions.DependencyInjection;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace Lanmerio.Tests.Cart
{
    /// <summary>
    /// Steps the cart's and checkout's tests share: a shopper signed in with an empty cart, products
    /// put in from the catalogue, the cart tab and its rows, the confirmations answered.
    /// </summary>
    internal static class CartSteps
    {
        public static CartState Carts => TestApp.Server.App.Services.GetRequiredService<CartState>();

        public static CartState.Shopper Shopper(string phone = AccountSteps.RegisteredPhone) =>
            Carts.Of(AccountSteps.Accounts.Accounts[phone]);

        /// <summary>
        /// The shopper starts as one who never shopped: no lines, no store or method chosen, no
        /// address; then signs in through the app's screens.
        /// </summary>
        public static void SignInWithEmptyCart(string phone = AccountSteps.RegisteredPhone)
        {
            TestApp.StartMain();
            AccountSteps.SignOut();
            var shopper = Shopper(phone);
            lock (shopper)
                shopper.Lines.Clear();
            shopper.StoreId = null;
            shopper.Method = ReceivingMethod.Undefined;
            shopper.Address = null;
            AccountSteps.SignIn(phone);
            // The cart tab is first opened empty, as a new shopper sees it.
            OpenCart(0);
            TestApp.OpenTab(Resource.Id.navigation_home);
        }

        /// <summary>
        /// The products' "to cart" buttons tapped in a subcategory's list; each lands on the server.
        /// </summary>
        public static void AddFromCatalog(string category, string subcategory, params string[] titles)
        {
            var products = CatalogSteps.OpenProducts(category, subcategory);
            foreach (var title in titles)
            {
                var holder = products.Holders.First(h => h.ItemView.FindViewById<TextView>(Resource.Id.TitleLabel).Text == title);
                var before = Shopper().Lines.Count;
                CatalogSteps.AfterLastTap();
                holder.ItemView.FindViewById(Resource.Id.AtctionClickableView).PerformClick();
                Wait(() => Shopper().Lines.Count == before + 1, $"{title} did not reach the cart");
            }
            CatalogSteps.LeaveToHome();
        }

        /// <summary>
        /// The cart tab opened at its first screen, its rows loaded.
        /// </summary>
        public static RecyclerView OpenCart(int rows)
        {
            TestApp.OpenTab(Resource.Id.cart_graph);
            for (var i = 0; i < 5 && TestApp.CurrentScreen().GetType().Name != "CartFragment"; i++)
                AndroidHost.PressBack();
            var list = CatalogSteps.List(Resource.Id.cartItemsRecyclerView);
            if (rows == 0)
                Wait(() => TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.cartEmptyLayout).Visibility == ViewStates.Visible, "the empty cart is not shown");
            else
                Wait(() => list.Holders.Count == rows && CatalogSteps.Loaded(list), "the cart's rows did not load");
            return list;
        }

        /// <summary>
        /// In the cart, the receive address tapped: the address sheet opens; pickup chosen in its
        /// first store and saved, the cart allows the order.
        /// </summary>
        public static void ChoosePickup()
        {
            TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.cartReceiveAddressTextView).PerformClick();
            Wait(() => CatalogSteps.FindFragment("AddressFragment")?.View != null, "the address sheet did not open");
            var sheet = CatalogSteps.FindFragment("AddressFragment").RequireView();
            var stores = sheet.FindViewById<RecyclerView>(Resource.Id.addressStoresRecyclerView);
            Wait(() => sheet.FindViewById(Resource.Id.addressPickupRadioButton).Visibility == ViewStates.Visible, "pickup is not offered");
            CatalogSteps.AfterLastTap();
            sheet.FindViewById(Resource.Id.addressPickupRadioButton).PerformClick();
            Wait(() => stores.Holders.Count > 0, "no pickup store is offered");
            CatalogSteps.AfterLastTap();
            stores.Holders[0].ItemView.PerformClick();
            Wait(() => sheet.FindViewById(Resource.Id.addressSaveButton).Enabled, "the address cannot be saved");
            CatalogSteps.AfterLastTap();
            sheet.FindViewById(Resource.Id.addressSaveButton).PerformClick();
            Wait(() => Shopper().Method == ReceivingMethod.Pickup, "pickup did not reach the server");
            Wait(() => TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.cartCheckoutButton).Enabled, "the cart does not allow the order");
        }

        /// <summary>
        /// From the cart, "checkout" tapped: the checkout screen loads the server's prices and the
        /// payment methods.
        /// </summary>
        public static View OpenCheckout()
        {
            CatalogSteps.AfterLastTap();
            TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.cartCheckoutButton).PerformClick();
            CatalogSteps.WaitForScreen("CheckoutFragment");
            var screen = TestApp.CurrentScreen().RequireView();
            Wait(() => CatalogSteps.Loaded(screen.FindViewById<RecyclerView>(Resource.Id.checkoutPaymentsRecyclerView))
                       && screen.FindViewById(Resource.Id.checkoutLoadingView).Visibility != ViewStates.Visible, "the checkout did not load");
            return screen;
        }

        /// <summary>
        /// On checkout: the payment method with that name chosen, the e-mail typed, "pay" tapped.
        /// </summary>
        public static void Pay(View checkout, string paymentName, string email = "anna@mail.example")
        {
            var payments = checkout.FindViewById<RecyclerView>(Resource.Id.checkoutPaymentsRecyclerView);
            payments.Holders.First(h => h.ItemView.FindViewById<TextView>(Resource.Id.payment_name).Text == paymentName)
                .ItemView.FindViewById(Resource.Id.root_layout).PerformClick();
            checkout.FindViewById<EditText>(Resource.Id.checkoutEmailInput).Text = email;
            CatalogSteps.AfterLastTap();
            checkout.FindViewById(Resource.Id.checkoutPaymentButton).PerformClick();
        }

        /// <summary>
        /// A shopper signed in with these fruits in the cart, pickup chosen, on the checkout screen.
        /// </summary>
        public static View CheckoutWithFruits(params string[] titles)
        {
            SignInWithEmptyCart();
            AddFromCatalog("Фрукты и овощи", "Фрукты", titles);
            OpenCart(titles.Length);
            ChoosePickup();
            return OpenCheckout();
        }

        public static View Row(RecyclerView list, string title) =>
            list.Holders.Select(h => h.ItemView).First(v => v.FindViewById<TextView>(Resource.Id.cartItemTitle).Text == title);

        public static string Text(int id) => TestApp.CurrentScreen().RequireView().FindViewById<TextView>(id).Text;

        /// <summary>
        /// The confirmation shown answered with its positive button.
        /// </summary>
        public static string Confirm()
        {
            Wait(() => AndroidHost.Dialogs.OfType<AlertDialog>().Any(), "no confirmation was shown");
            var dialog = AndroidHost.Dialogs.OfType<AlertDialog>().Last();
            dialog.GetButton(AlertDialog.ButtonPositive).PerformClick();
            return dialog.Message;
        }

        /// <summary>
        /// Back to the home tab, signed out.
        /// </summary>
        public static void Leave()
        {
            AccountSteps.CloseDialogs();
            CatalogSteps.LeaveToHome();
            AccountSteps.SignOut();
        }

        public static void Wait(Func<bool> condition, string message)
        {
            if (!TestApp.WaitFor(condition))
                throw new TimeoutException(message);
        }
    }
}
