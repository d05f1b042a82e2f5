using System;
using System.Linq;
using System.Net.Http;
using Android.Webkit;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using DryIoc;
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
            // The app starts afresh, as a device's process would, with no cart of an earlier user.
            TestApp.Container.Resolve<Lanmerio.Common.Ecom.Cart.Cart>().ClearCache().Wait();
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
        /// In the cart, pickup chosen in the default city's store: the cart allows the order.
        /// </summary>
        public static void ChoosePickup()
        {
            PickupIn(OpenAddressSheet(), "Магазин на Тверской");
            Wait(() => Shopper().Method == ReceivingMethod.Pickup, "pickup did not reach the server");
            // The cart reloads its store when it is opened again, as the user does who finds the
            // order button still off.
            Repeat(() =>
            {
                TestApp.OpenTab(Resource.Id.navigation_home);
                TestApp.OpenTab(Resource.Id.cart_graph);
            }, () => TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.cartCheckoutButton).Enabled,
                $"the cart does not allow the order ({Text(Resource.Id.cartCheckoutButton)}; {Text(Resource.Id.cartReceiveAddressTextView)}; {Text(Resource.Id.cartTotalPriceTextView)})");
        }

        /// <summary>
        /// From the cart, "checkout" tapped: the checkout screen loads the server's prices and the
        /// payment methods.
        /// </summary>
        public static View OpenCheckout()
        {
            var cart = TestApp.CurrentScreen().RequireView();
            Repeat(() => cart.FindViewById(Resource.Id.cartCheckoutButton).PerformClick(),
                () => TestApp.CurrentScreen().GetType().Name == "CheckoutFragment", "the checkout did not open");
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

        /// <summary>
        /// On the payment page (the billing stand-in's), its "Оплатить" link tapped: the web view
        /// goes where the link leads, then where the billing's answer redirects it.
        /// </summary>
        public static void PayOnBillingPage(WebView page)
        {
            var link = System.Text.RegularExpressions.Regex.Match(Fetch(page.Url).Content.ReadAsStringAsync().Result, "href=\"([^\"]+)\"").Groups[1].Value;
            page.ClickLink(link);
            var answer = Fetch(link);
            if (answer.Headers.Location != null)
                page.ClickLink(answer.Headers.Location.ToString());
        }

        /// <summary>
        /// On the bank's card form, the card's number and expiry typed and the form sent: the web
        /// view goes where the form leads, then where the bank's answer redirects it.
        /// </summary>
        public static void SubmitCardForm(WebView page, string pan, string expiry)
        {
            var action = System.Text.RegularExpressions.Regex.Match(Fetch(page.Url).Content.ReadAsStringAsync().Result, "action=\"([^\"]+)\"").Groups[1].Value;
            var sent = $"{action}?pan={Uri.EscapeDataString(pan)}&exp={Uri.EscapeDataString(expiry)}";
            page.ClickLink(sent);
            var answer = Fetch(sent);
            if (answer.Headers.Location != null)
                page.ClickLink(answer.Headers.Location.ToString());
        }

        /// <summary>
        /// What the server replacement answers for an address of another host, as the device's
        /// network stand-in asks it (redirects not followed).
        /// </summary>
        public static HttpResponseMessage Fetch(string url)
        {
            var uri = new Uri(url);
            using var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
            var request = new HttpRequestMessage(HttpMethod.Get, TestApp.Server.Url + uri.PathAndQuery);
            request.Headers.Add("X-Original-Host", uri.Host);
            return client.Send(request);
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
            // The store, receive method and address chosen stay on the device for a guest; the
            // next test starts as on a device where none was chosen.
            TestApp.Container.Resolve<Lanmerio.Common.Ecom.IEcomContext>().CleanDeinitialize().Wait();
            TestApp.StartMain();
        }

        /// <summary>
        /// In the cart, the receive address tapped: the sheet where the city, the receive method
        /// and the store or address are chosen.
        /// </summary>
        public static View OpenAddressSheet()
        {
            TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.cartReceiveAddressTextView).PerformClick();
            Wait(() => CatalogSteps.FindFragment("AddressFragment")?.View != null, "the address sheet did not open");
            return CatalogSteps.FindFragment("AddressFragment").RequireView();
        }

        /// <summary>
        /// On home, with no receive method chosen, its button tapped: the sheet where the city, the
        /// receive method and the store or address are chosen.
        /// </summary>
        public static View OpenAddressSheetFromHome()
        {
            View Button() => TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.receiveMethodEmptyButton);
            Wait(() => Button().IsShown, "home does not offer to choose the receive method");
            CatalogSteps.AfterLastTap();
            Button().PerformClick();
            Wait(() => CatalogSteps.FindFragment("AddressFragment")?.View != null, "the address sheet did not open");
            return CatalogSteps.FindFragment("AddressFragment").RequireView();
        }

        /// <summary>
        /// In the cart, delivery chosen on the address sheet: the query typed in the address
        /// search, the server's one suggestion for it tapped, saved; the server keeps it.
        /// </summary>
        public static void ChooseDelivery(string query, string address)
        {
            var sheet = OpenAddressSheet();
            var delivery = sheet.FindViewById(Resource.Id.addressDeliveryRadioButton);
            Wait(() => delivery.Visibility == ViewStates.Visible, "delivery is not offered");
            CatalogSteps.AfterLastTap();
            delivery.PerformClick();
            CatalogSteps.AfterLastTap();
            sheet.FindViewById(Resource.Id.addressTextView).PerformClick();
            Wait(() => CatalogSteps.FindFragment("AddressSuggestionFragment")?.View != null, "the address search did not open");
            var search = CatalogSteps.FindFragment("AddressSuggestionFragment").RequireView();
            search.FindViewById<EditText>(Resource.Id.addressSuggestionQueryInput).Text = query;
            var suggestions = search.FindViewById<RecyclerView>(Resource.Id.addressSuggestionRecyclerView);
            Wait(() => CatalogSteps.Texts(suggestions, Resource.Id.addressSuggestionTextView).SequenceEqual(new[] { address }),
                "the server's suggestions are not shown");
            CatalogSteps.Tap(suggestions, Resource.Id.addressSuggestionTextView, address);
            Wait(() => sheet.FindViewById<TextView>(Resource.Id.addressTextView).Text == address
                       && sheet.FindViewById(Resource.Id.addressSaveButton).Enabled, "the address cannot be saved");
            CatalogSteps.AfterLastTap();
            sheet.FindViewById(Resource.Id.addressSaveButton).PerformClick();
            Wait(() => Shopper().Address?.Value<string>("address_string") == address && Shopper().Method == ReceivingMethod.Delivery,
                "the address did not reach the server");
        }

        /// <summary>
        /// On the address sheet: pickup chosen in the store of that name, saved (and the store
        /// change confirmed, for a cart that has lines).
        /// </summary>
        public static void PickupIn(View sheet, string store)
        {
            var stores = sheet.FindViewById<RecyclerView>(Resource.Id.addressStoresRecyclerView);
            Wait(() => sheet.FindViewById(Resource.Id.addressPickupRadioButton).Visibility == ViewStates.Visible, "pickup is not offered");
            CatalogSteps.AfterLastTap();
            sheet.FindViewById(Resource.Id.addressPickupRadioButton).PerformClick();
            Wait(() => CatalogSteps.Texts(stores, Resource.Id.storeNameTextView).Contains(store), $"{store} is not offered for pickup");
            CatalogSteps.AfterLastTap();
            CatalogSteps.Tap(stores, Resource.Id.storeNameTextView, store);
            Wait(() => sheet.FindViewById(Resource.Id.addressSaveButton).Enabled, "the address cannot be saved");
            CatalogSteps.AfterLastTap();
            sheet.FindViewById(Resource.Id.addressSaveButton).PerformClick();
        }

        /// <summary>
        /// Does the user's steps again while they do not take: the cart rebuilds its rows after each
        /// change it hears of (a step on a row just replaced is lost), and a tap during its reload
        /// is dropped.
        /// </summary>
        public static void Repeat(Action steps, Func<bool> done, string message)
        {
            bool Done()
            {
                try
                {
                    return done();
                }
                catch (InvalidOperationException)
                {
                    return false;
                }
            }

            for (var attempt = 0; attempt < 5; attempt++)
            {
                CatalogSteps.AfterLastTap();
                try
                {
                    steps();
                }
                catch (InvalidOperationException)
                {
                    // The row was being replaced; the steps are done again on the new one.
                }
                var until = DateTime.UtcNow.AddSeconds(4);
                while (DateTime.UtcNow < until)
                {
                    if (Done())
                        return;
                    System.Threading.Thread.Sleep(50);
                }
            }
            throw new TimeoutException(message);
        }

        public static void Wait(Func<bool> condition, string message)
        {
            if (!TestApp.WaitFor(condition))
                throw new TimeoutException(message);
        }
    }
}
