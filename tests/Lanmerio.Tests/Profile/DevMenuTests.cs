/*
 * Exercises the developer menu, reached by tapping the profile's version label ten times:
 * switching the server environment, resetting the cache and reading the app's logs. The
 * environment and reset checks rely on the fake server's request log and on AndroidHost's
 * activities. A request stamped after the button press, together with the old activity leaving the
 * list, shows that the app restarted and called the right server. Tests restore what they change
 * in finally: the environment goes back to Production and the home screen is started again, so
 * later tests run on the default setup.
 */
using System;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.AppCompat.Widget;
using DryIoc;
using Lanmerio.Android;
using Lanmerio.Common.Networking;
using Lanmerio.Tests.Home;
using Xunit;
using static Lanmerio.Tests.Profile.ProfileSteps;
using Environment = Lanmerio.Common.Networking.Environment;

namespace Lanmerio.Tests.Profile
{
    public class DevMenuTests
    {
        /// <summary>
        /// Test chosen, the restarted app starts against the test environment; Production chosen
        /// back from there, against Production again.
        /// </summary>
        [Fact]
        public void DevMenu_OpenedByTenTapsOnTheVersion_SavesTheChosenEnvironment_AndTheRestartedAppCallsIt()
        {
            // The environment manager is resolved from the app's container, so the saved choice
            // can be read directly and reset afterwards.
            var environments = TestApp.Container.Resolve<IEnvironmentManager>();
            try
            {
                // Each call passes the sign-in request that the restarted app must make against
                // that environment.
                Choose(Environment.Test, "POST test-mobile.shop.example/api/auth/udid");
                Assert.Equal(Environment.Test, environments.CurrentEnvironment);

                Choose(Environment.Production, "POST mobile.shop.example/v2/api/auth/udid");
                Assert.Equal(Environment.Production, environments.CurrentEnvironment);
            }
            finally
            {
                // Set back even when an assertion failed, with the home screen started again, so
                // other tests aren't left on the test environment.
                environments.CurrentEnvironment = Environment.Production;
                TestApp.WaitOutConfigCache();
                HomeSteps.StartHome();
            }
        }

        [Fact]
        public void DevMenu_ResetCache_RestartsTheApp_WhichLoadsTheStoresAgain()
        {
            try
            {
                var menu = OpenDevMenu();
                TestApp.WaitOutConfigCache();
                // Only requests after this moment count, so the store list loaded before the tap
                // doesn't match.
                var since = DateTime.UtcNow;
                // The activity running now; after the reset it must be gone from the host's list,
                // which shows the app restarted.
                var running = AndroidHost.CurrentActivity;

                menu.FindViewById(Resource.Id.reset_cache).FindViewById(Resource.Id.button).PerformClick();

                // The restarted app loads the store list from the server again.
                Assert.True(TestApp.WaitFor(() => TestApp.Server.Requests.ToList()
                    .Any(r => r.At > since && r.Request == "GET mobile.shop.example/ecom/shops")));
                Assert.DoesNotContain(running, AndroidHost.Activities);
            }
            finally
            {
                HomeSteps.StartHome();
            }
        }

        [Fact]
        public void Logs_FromTheDevMenu_ListWhatTheAppLogged_NewestFirst_AndExportThemAsASpreadsheet()
        {
            try
            {
                var menu = OpenDevMenu();
                menu.FindViewById(Resource.Id.open_logs).FindViewById(Resource.Id.button).PerformClick();

                Assert.True(TestApp.WaitFor(() => TestApp.CurrentScreen().GetType().Name == "LogMenuFragment"));
                var list = TestApp.CurrentScreen().RequireView().FindViewById<RecyclerView>(Resource.Id.logsItemsRecyclerView);
                Assert.True(TestApp.WaitFor(() => list.Holders.Count > 0));
                // Name and description pairs for every bound row.
                var rows = list.Holders.Select(h => (h.ItemView.FindViewById<TextView>(Resource.Id.logName).Text,
                    h.ItemView.FindViewById<TextView>(Resource.Id.logDescriptionText).Text)).ToList();
                // The device's facts come first, then the log file's records, the newest first.
                Assert.Equal("App And Device Info", rows[0].Item1);
                // The third row is the menu's own record of being opened.
                Assert.Equal(("DevMenuViewModel", "Открыто DevMenu"), rows[2]);

                TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.copy_log).PerformClick();
                // Export hands a spreadsheet to the share sheet; its content type ends like the
                // Office Open XML workbook type.
                Assert.True(TestApp.WaitFor(() => Xamarin.Essentials.Share.Shown?.ContentType.EndsWith("spreadsheetml.sheet") == true));
                // That format is a zip package, so its parts are opened and read as text to look
                // for the logged record.
                using var sheet = System.IO.Compression.ZipFile.OpenRead(Xamarin.Essentials.Share.Shown.FullPath);
                Assert.Contains(sheet.Entries, e => new System.IO.StreamReader(e.Open()).ReadToEnd().Contains("Открыто DevMenu"));
            }
            finally
            {
                Leave();
            }
        }

        /// <summary>
        /// The environment chosen in the menu and saved: the app starts anew (its task cleared),
        /// signs in to that environment's admin tool and reaches MainActivity.
        /// </summary>
        private static void Choose(Environment environment, string udidRequest)
        {
            var menu = OpenDevMenu();
            // The spinner position is the enum's numeric value, so its items must be in the same
            // order as Environment.
            menu.FindViewById<AppCompatSpinner>(Resource.Id.environment_selector).SetSelection((int)environment);
            TestApp.WaitOutConfigCache();
            // The timestamp is taken after the config cache wait and before save, so only requests
            // made after this point match.
            var since = DateTime.UtcNow;
            var running = AndroidHost.CurrentActivity;
            menu.FindViewById(Resource.Id.save_button).PerformClick();

            Assert.True(TestApp.WaitFor(() => TestApp.Server.Requests.ToList().Any(r => r.At > since && r.Request == udidRequest)));
            // A new MainActivity instance must be on screen, not the one that was running before
            // save.
            Assert.True(TestApp.WaitFor(() => AndroidHost.CurrentActivity is { } shown && shown != running && shown.GetType().Name == "MainActivity"));
            Assert.DoesNotContain(running, AndroidHost.Activities);
        }

        /// <summary>
        /// Ten taps on the profile's version label.
        /// </summary>
        private static View OpenDevMenu()
        {
            var version = OpenProfile().RequireView().FindViewById(Resource.Id.tv_version);
            for (var i = 0; i < 10; i++)
            {
                // Each tap is a down event at time 0 and an up event at 50 ms, both at the origin,
                // sent straight to the label.
                version.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 0, 0, 0));
                version.DispatchTouchEvent(MotionEvent.Obtain(0, 50, MotionEventActions.Up, 0, 0, 0));
            }
            // The tenth tap opens the menu; the test waits until the menu is the current screen.
            Assert.True(TestApp.WaitFor(() => TestApp.CurrentScreen().GetType().Name == "DevMenuFragment"));
            return TestApp.CurrentScreen().RequireView();
        }
    }
}
