/*
 * Checks the subscriptions screen opened by the app's deep link. The SMS switch starts off, and
 * turning it on saves a subscription on the fake server's account. Reopening the screen then shows
 * SMS on while E-mail stays off. OpenSubscriptions reaches the screen through the link and returns
 * only the SMS and E-mail rows. The finally block clears the account's subscriptions and signs
 * out, so the account starts with none next time.
 */
using System.Linq;
using Android.App;
using Android.Widget;
using Lanmerio.Android;
using Lanmerio.Tests.Account;
using Lanmerio.Tests.Home;
using Xunit;

namespace Lanmerio.Tests.Profile
{
    public class SubscriptionsTests
    {
        [Fact]
        public void Subscriptions_FromTheirLink_TheSmsSwitchIsSavedOnTheServer_AndShownOnTheNextVisit()
        {
            // Reads TestApp.Container before the accounts store is used, so whatever its getter
            // sets up has run first.
            _ = TestApp.Container;
            var account = AccountSteps.Accounts.Accounts[AccountSteps.RegisteredPhone];
            try
            {
                AccountSteps.SignIn();
                var sms = OpenSubscriptions().Single(r => r.FindViewById<TextView>(Resource.Id.title).Text == "SMS").FindViewById<Switch>(Resource.Id.subSwitch);
                Assert.False(sms.Checked);
                // Loaded, the screen shows no error block's "Повторить".
                Assert.False(TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.errorButton).IsShown);

                sms.Checked = true;

                // The switch saves by itself, with no button: the account gains a subscription
                // whose communication type id and type id are both 1.
                Assert.True(TestApp.WaitFor(() => account.Profile.Subscribes?.Any(s => s.CommunicationType?.Id == 1 && s.Type?.Id == 1) == true));
                AndroidHost.PressBack();
                // Back returns to home, so the next open builds the screen anew from the server.
                Assert.True(HomeSteps.WaitForScreen("HomeFragment"));
                var rows = OpenSubscriptions();
                Assert.True(rows.Single(r => r.FindViewById<TextView>(Resource.Id.title).Text == "SMS").FindViewById<Switch>(Resource.Id.subSwitch).Checked);
                Assert.False(rows.Single(r => r.FindViewById<TextView>(Resource.Id.title).Text == "E-mail").FindViewById<Switch>(Resource.Id.subSwitch).Checked);
            }
            finally
            {
                account.Profile.Subscribes?.Clear();
                AccountSteps.SignOut();
            }
        }

        /// <summary>
        /// The subscriptions screen opened by the app's link, waited for until its channel rows show.
        /// </summary>
        private static global::Android.Views.View[] OpenSubscriptions()
        {
            HomeSteps.OpenLink("lanmerio_2://user-subscription");
            Assert.True(HomeSteps.WaitForScreen("SubscriptionsFragment"));
            var list = TestApp.CurrentScreen().RequireView().FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.recycler);
            // Waits until at least two rows with a switch are bound: the SMS and E-mail channels.
            Assert.True(TestApp.WaitFor(() => list.Holders.Count(h => h.ItemView.FindViewById<Switch>(Resource.Id.subSwitch) != null) >= 2));
            // Other rows are filtered out by title, so callers get just these two.
            return list.Holders.Select(h => h.ItemView).Where(v => v.FindViewById<TextView>(Resource.Id.title)?.Text is "SMS" or "E-mail").ToArray();
        }
    }
}
