using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using DryIoc;
using Lanmerio.Android;
using Lanmerio.Backend;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Tests.Account;
using Lanmerio.Tests.Profile;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Lanmerio.Tests.Orders
{
    /// <summary>
    /// The steps of the orders and cars tests: the seeded shopper signed in on a screen of his
    /// profile, the sheets shown over the activity, the rows of a list.
    /// </summary>
    internal static class OrdersSteps
    {
        public static OrdersState Orders => OrdersState.Of(TestApp.Server.State);

        public static CarsState Cars => CarsState.Of(TestApp.Server.State);

        /// <summary>
        /// The signed-in shopper's cars as the server keeps them.
        /// </summary>
        public static List<CarDto> ServerCars => Cars.Cars[AccountSteps.RegisteredPhone];

        /// <summary>
        /// The seeded shopper signed in, his orders and cars as seeded (and what a test makes before
        /// he signs in), on the screen a row of his profile opens.
        /// </summary>
        public static Fragment SignInAndOpen(int rowId, string screen, System.Action<CartState> make = null)
        {
            SignIn(make);
            ProfileSteps.OpenProfile();
            return ProfileSteps.Tap(rowId, screen);
        }

        /// <summary>
        /// The seeded shopper signed in on the home screen, his orders and cars as seeded (and
        /// what a test makes before he signs in).
        /// </summary>
        public static void SignIn(System.Action<CartState> make = null)
        {
            TestApp.StartMain();
            Orders.Reset();
            Cars.Reset();
            var checkout = TestApp.Server.App.Services.GetRequiredService<CartState>();
            foreach (var made in checkout.Orders.Where(o => o.Value.Account?.Phone == AccountSteps.RegisteredPhone).ToList())
                checkout.Orders.TryRemove(made.Key, out _);
            make?.Invoke(checkout);
            AccountSteps.SignIn();
        }

        /// <summary>
        /// The shopper's orders list, opened from his profile once signed in.
        /// </summary>
        public static View OpenOrders(System.Action<CartState> make = null) => SignInAndOpen(Resource.Id.ncv_orders, "OrdersFragment", make).RequireView();

        /// <summary>
        /// The shopper's cart empty, with no cart of an earlier user left on the device.
        /// </summary>
        public static void EmptyCart(CartState state)
        {
            var shopper = Cart.CartSteps.Shopper();
            lock (shopper)
                shopper.Lines.Clear();
            TestApp.Container.Resolve<Lanmerio.Common.Ecom.Cart.Cart>().ClearCache().Wait();
        }

        /// <summary>
        /// An order to pay online the shopper made a minute ago (apples for pickup today in his
        /// store), unpaid: the server keeps it with the orders made at checkout. Returns its id.
        /// </summary>
        public static string MadeUnpaid(CartState state)
        {
            var urls = TestApp.Container.Resolve<Lanmerio.Common.Ecom.Cart.PaymentUrlHelper>();
            var today = System.DateTime.UtcNow.AddHours(3);
            var order = new CartState.Order
            {
                Id = state.NewOrderId(),
                Account = AccountSteps.Accounts.Accounts[AccountSteps.RegisteredPhone],
                Store = state.Shop.Shops.First(),
                Method = Lanmerio.Common.Ecom.AddressStoreSelection.ReceivingMethod.Pickup,
                Lines = new List<CartState.Line> { new CartState.Line { OfferId = 1, Count = 2 } },
                Total = 258,
                PaymentType = "online",
                CreatedAt = System.DateTime.UtcNow.AddMinutes(-1),
                Commit = Newtonsoft.Json.Linq.JObject.FromObject(new
                {
                    receive = new { method_id = 2, pickup_date = $"{today:yyyy-MM-dd}", pickup_time = $"{today:yyyyMMdd}-20:00" },
                    payment = new { payment_method = "online", return_url = urls.ReturnUrl, failure_url = urls.FailureUrl },
                }),
            };
            state.Orders[order.Id] = order;
            return order.Id;
        }

        /// <summary>
        /// A tap on the order (a row of its own, or its line in the card of orders ready in one
        /// store) opens its details, shown once loaded.
        /// </summary>
        public static View OpenOrder(View orders, int id)
        {
            var number = $"Заказ №{id}";
            var row = Row(orders, Resource.Id.ordersRecyclerView, number).ItemView;
            var inCard = row.FindViewById<ListView>(Resource.Id.ordersListView);
            if (inCard != null)
                row = Enumerable.Range(0, inCard.ChildCount).Select(inCard.GetChildAt).First(v => Texts(v).Contains(number));
            row.PerformClick();
            Assert.True(TestApp.WaitFor(() => TestApp.CurrentScreen().GetType().Name == "OrderDetailsFragment"
                                              && Texts(TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.ContentLinearLayout)).Contains(number)),
                $"{TestApp.CurrentScreen().GetType().Name}: " + string.Join(" | ", Texts(TestApp.CurrentScreen().RequireView())));
            return TestApp.CurrentScreen().RequireView();
        }

        /// <summary>
        /// In the user's cars (loaded), "add a car" tapped: the car form. The list may be read again
        /// meanwhile (its rows made anew), so the tap is made again on the row shown then.
        /// </summary>
        public static View OpenCarForm(View list)
        {
            Row(list, Resource.Id.carsRecyclerView, "А123ВС777");
            Cart.CartSteps.Repeat(() => Row(list, Resource.Id.carsRecyclerView, "Добавить автомобиль").ItemView.FindViewById(Resource.Id.addNewCarCell).PerformClick(),
                () => Shown("AddCarPopupFragment"), "the car form did not open");
            return Sheet("AddCarPopupFragment").RequireView();
        }

        /// <summary>
        /// The sheet of that class shown over the activity, once its view is there.
        /// </summary>
        public static DialogFragment Sheet(string name)
        {
            DialogFragment found = null;
            Assert.True(TestApp.WaitFor(() => (found = Find(name)) != null), $"{name} is not shown");
            return found;
        }

        public static bool Shown(string name) => Find(name) != null;

        /// <summary>
        /// The rows of a list once it shows one whose text (anywhere in the row) is the given one.
        /// </summary>
        public static RecyclerView.ViewHolder Row(View view, int listId, string text)
        {
            var list = view.FindViewById<RecyclerView>(listId);
            RecyclerView.ViewHolder row = null;
            Assert.True(TestApp.WaitFor(() => (row = list.Holders.FirstOrDefault(h => Texts(h.ItemView).Contains(text))) != null),
                $"no row shows {text}: " + string.Join(" | ", list.Holders.Select(h => string.Join(", ", Texts(h.ItemView)))));
            return row;
        }

        /// <summary>
        /// The texts the view shows, itself and the views in it.
        /// </summary>
        public static List<string> Texts(View view)
        {
            var texts = new List<string>();
            void Walk(View v)
            {
                if (v.Visibility != ViewStates.Visible)
                    return;
                if (v is TextView text && !string.IsNullOrEmpty(text.Text))
                    texts.Add(text.Text);
                if (v is ViewGroup group)
                    for (var i = 0; i < group.ChildCount; i++)
                        Walk(group.GetChildAt(i));
            }

            Walk(view);
            return texts;
        }

        /// <summary>
        /// Sheets are shown by the activity or by the screen (or sheet) that opens them.
        /// </summary>
        private static DialogFragment Find(string name)
        {
            IEnumerable<Fragment> All(FragmentManager manager) =>
                manager.Fragments.SelectMany(f => new[] { f }.Concat(f.IsAdded ? All(f.ChildFragmentManager) : Enumerable.Empty<Fragment>()));
            return All(ProfileSteps.Activity.SupportFragmentManager).OfType<DialogFragment>()
                .LastOrDefault(f => f.GetType().Name == name && f.View != null && !f.IsRemoving);
        }
    }
}
