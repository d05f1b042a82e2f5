using System.Linq;
using System.Threading;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android;
using Xunit;

namespace Lanmerio.Tests.Profile
{
    /// <summary>
    /// The profile tab's steps: open it, tap a row, wait for a screen, go back to it.
    /// </summary>
    internal static class ProfileSteps
    {
        /// <summary>
        /// The app started, the profile tab open at its own screen with the info sections loaded.
        /// </summary>
        public static Fragment OpenProfile()
        {
            TestApp.StartMain();
            TestApp.OpenTab(Resource.Id.profile_graph);
            BackToProfile();
            var profile = TestApp.CurrentScreen();
            Assert.True(TestApp.WaitFor(() => profile.RequireView().FindViewById(Resource.Id.view_content).Visibility == ViewStates.Visible));
            return profile;
        }

        /// <summary>
        /// A tap on a row of the profile; the screen it opens (by its class name) is waited for.
        /// The profile drops a tap that comes within 300 ms of the last one it took, so the user's
        /// pace is kept.
        /// </summary>
        public static Fragment Tap(int rowId, string screen)
        {
            Thread.Sleep(350);
            TestApp.CurrentScreen().RequireView().FindViewById(rowId).PerformClick();
            Assert.True(TestApp.WaitFor(() => TestApp.CurrentScreen().GetType().Name == screen), $"{screen} did not open from {AndroidHost.Resources.GetResourceEntryName(rowId)}, {TestApp.CurrentScreen().GetType().Name} is shown");
            return TestApp.CurrentScreen();
        }

        public static void BackToProfile()
        {
            foreach (var sheet in Activity.SupportFragmentManager.Fragments.OfType<DialogFragment>().ToList())
                sheet.Dismiss();
            for (var i = 0; i < 5 && TestApp.CurrentScreen().GetType().Name != "ProfileFragment"; i++)
                AndroidHost.PressBack();
        }

        /// <summary>
        /// Back to the profile's own screen, then to the home tab, where the next test expects the app.
        /// </summary>
        public static void Leave()
        {
            BackToProfile();
            TestApp.OpenTab(Resource.Id.navigation_home);
        }

        /// <summary>
        /// A screen of the app (by its class under Lanmerio.Android) made by the app's fragment
        /// factory, as the app makes those it opens.
        /// </summary>
        public static Fragment Instantiate(string name)
        {
            var type = typeof(Resource).Assembly.GetType("Lanmerio.Android." + name);
            return Activity.SupportFragmentManager.FragmentFactory.Instantiate(Activity.ClassLoader, Java.Lang.Class.FromType(type).Name);
        }

        public static FragmentActivity Activity => (FragmentActivity)AndroidHost.CurrentActivity;

        /// <summary>
        /// The list's rows once it shows that many, as the user sees them.
        /// </summary>
        public static RecyclerView.ViewHolder[] Rows(Fragment screen, int listId, int count)
        {
            var list = screen.RequireView().FindViewById<RecyclerView>(listId);
            Assert.True(TestApp.WaitFor(() => list.Holders.Count == count && list.Visibility == ViewStates.Visible), $"the list has {list.Holders.Count} rows: " + string.Join(", ", list.Holders.Select(h => h.ItemView.FindViewById<TextView>(Resource.Id.title)?.Text)));
            return list.Holders.ToArray();
        }

        public static string Text(RecyclerView.ViewHolder row, int id) => row.ItemView.FindViewById<TextView>(id).Text;
    }
}
