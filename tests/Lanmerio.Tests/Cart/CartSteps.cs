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
