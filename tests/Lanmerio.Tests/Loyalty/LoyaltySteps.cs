using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Lanmerio.Android;
using Lanmerio.Backend;
using Lanmerio.Tests.Account;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Lanmerio.Tests.Loyalty
{
    /// <summary>
    /// The loyalty tests' steps: sign in and open the card tab, tap what opens a screen, read the
    /// server's card, leave as a guest.
    /// </summary>
    internal static class LoyaltySteps
    {
        public static LoyaltyState Loyalty => TestApp.Server.App.Services.GetRequiredService<LoyaltyState>();

        /// <summary>
        /// The card of the phone's account on the server (started with the app when it is not yet).
        /// </summary>
        public static AccountState.Card Card(string phone = AccountSteps.RegisteredPhone) =>
            TestApp.Container != null ? AccountSteps.Accounts.Accounts[phone].Card : null;

        public static decimal Points(string phone = AccountSteps.RegisteredPhone) => Card(phone).Points.GetValueOrDefault("AUCH_PT");

        /// <summary>
        /// Signs in with the phone and opens the loyalty card tab, waited for until it shows the
        /// card's points from the server.
        /// </summary>
        public static Fragment OpenCardTab(string phone = AccountSteps.RegisteredPhone)
        {
            AccountSteps.SignIn(phone);
            TestApp.OpenTab(Resource.Id.cashback_graph);
            Assert.True(TestApp.WaitFor(() => Screen() == "LoyaltyTabFragment"));
            var tab = TestApp.CurrentScreen();
            Assert.True(TestApp.WaitFor(() => Text(tab, Resource.Id.loyalty_card_view_points) == ((int)Points(phone)).ToString()));
            return tab;
        }

        public static string Screen() => TestApp.CurrentScreen()?.GetType().Name;

        public static string Text(Fragment screen, int id) => screen.RequireView().FindViewById<TextView>(id)?.Text;

        /// <summary>
        /// The texts of that view in the list's rows as they are shown now (read again when the
        /// app changes the list while it is read).
        /// </summary>
        public static string[] Texts(AndroidX.RecyclerView.Widget.RecyclerView list, int id)
        {
            for (var i = 0; ; i++)
            {
                try
                {
                    return list.Holders.ToArray().Select(h => h.ItemView.FindViewById<TextView>(id)?.Text).Where(t => t != null).ToArray();
                }
                catch (System.InvalidOperationException) when (i < 10)
                {
                    Thread.Sleep(20);
                }
            }
        }

        /// <summary>
        /// A tap on the screen's view; the screen it opens in the tab (by its class name) is waited
        /// for. Taps come at a user's pace (the screens drop one within 300 ms of the last).
        /// </summary>
        public static Fragment Tap(Fragment screen, int id, string opens)
        {
            Thread.Sleep(350);
            screen.RequireView().FindViewById(id).PerformClick();
            Assert.True(TestApp.WaitFor(() => Screen() == opens), $"{opens} did not open, {Screen()} is shown");
            return TestApp.CurrentScreen();
        }

        /// <summary>
        /// Back from the screen opened to the one given, as the user presses back.
        /// </summary>
        public static void Back(Fragment to, Fragment from = null)
        {
            AccountSteps.CloseDialogs();
            for (var i = 0; i < 6 && TestApp.CurrentScreen() != to; i++)
                AndroidHost.PressBack();
            Assert.True(TestApp.WaitFor(() => TestApp.CurrentScreen() == to && to.View != null));
        }

        /// <summary>
        /// The dialog (or sheet) of that class shown anywhere in the activity, once it is shown.
        /// </summary>
        public static DialogFragment Dialog(string name)
        {
            IEnumerable<Fragment> All(FragmentManager manager) =>
                manager.Fragments.SelectMany(f => new[] { f }.Concat(f.IsAdded ? All(f.ChildFragmentManager) : Enumerable.Empty<Fragment>()));
            DialogFragment found = null;
            TestApp.WaitFor(() => (found = All(AccountSteps.Activity).OfType<DialogFragment>().FirstOrDefault(f => f.GetType().Name == name && f.View != null)) != null);
            Assert.True(found != null, $"{name} is not shown");
            return found;
        }

        /// <summary>
        /// Until disposed; then the cards of the phones get back their points and history as they
        /// were, so the tests that move points leave the server as they found it.
        /// </summary>
        public static System.IDisposable KeepCards(params string[] phones)
        {
            var kept = phones.Select(p => (Card: Card(p), Points: new Dictionary<string, decimal>(Card(p).Points), Operations: Loyalty.Of(Card(p)).Operations.ToList())).ToList();
            return System.Reactive.Disposables.Disposable.Create(() =>
            {
                foreach (var (card, points, operations) in kept)
                {
                    card.Points = points;
                    lock (Loyalty.Cards)
                    {
                        Loyalty.Of(card).Operations.Clear();
                        Loyalty.Of(card).Operations.AddRange(operations);
                    }
                }
            });
        }

        /// <summary>
        /// Taps the button of the alert shown (positive: -1, negative: -2), once it is shown.
        /// </summary>
        public static void Answer(string title, int button)
        {
            AndroidX.AppCompat.App.AlertDialog alert = null;
            Assert.True(TestApp.WaitFor(() => (alert = AndroidHost.Dialogs.OfType<AndroidX.AppCompat.App.AlertDialog>().LastOrDefault()) != null));
            Assert.Equal(title, alert.Title);
            alert.GetButton(button).PerformClick();
        }

        /// <summary>
        /// Signed out (the app restarts as a guest on MainActivity), the dialogs closed first.
        /// </summary>
        public static void Leave() => AccountSteps.SignOut();
    }
}
