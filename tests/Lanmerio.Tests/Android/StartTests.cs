/*
 * Checks the app's start against the test server: a normal launch loads the config and moves on to
 * MainActivity, a launch with the server unreachable stays on the start screen with a connection
 * error and Retry, and Retry after the server answers again moves on. Each test waits out the
 * config cache first, so the launch has to ask the server. LaunchUntilError is shared by the two
 * failure tests and returns the start activity once its error layout is visible.
 */
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Lanmerio.Android;
using Xunit;

namespace Lanmerio.Tests.Android
{
    public class StartTests
    {
        [Fact]
        public void Start_LoadsTheConfigFromTheServer_AndOpensMainActivity()
        {
            // Reading the container runs its getter before the request count is taken, so requests
            // made while it starts are not counted as this launch's.
            _ = TestApp.Container;
            TestApp.WaitOutConfigCache();
            // Only requests after this count belong to the launch below; Skip(served) drops the
            // earlier ones.
            var served = TestApp.Server.Requests.Count;

            AndroidHost.Launch();

            Assert.True(TestApp.WaitFor(() => AndroidHost.CurrentActivity?.GetType().Name == "MainActivity"));
            // Once MainActivity is current, the start activity must not still be open.
            Assert.DoesNotContain(AndroidHost.Activities, a => a.GetType() == AndroidHost.LauncherActivity);
            var requests = TestApp.Server.Requests.Skip(served).Select(r => r.Request).ToList();
            Assert.Contains("GET mobile.shop.example/v2/api/app-config", requests);
        }

        [Fact]
        public void Start_WithTheServerUnreachable_StaysOnTheStartScreenWithTheConnectionErrorAndRetry()
        {
            TestApp.WaitOutConfigCache();
            using (TestApp.ServerUnreachable())
            {
                var start = LaunchUntilError();

                Assert.Same(start, AndroidHost.CurrentActivity);
                // The QR splash layout must be hidden, as no card is shown to a guest.
                Assert.Equal(ViewStates.Gone, start.FindViewById<View>(Resource.Id.include_qrCodeSplashLayout).Visibility);
                Assert.Equal("Нет подключения.", start.FindViewById<TextView>(Resource.Id.text_errorTitle).Text);
                Assert.Equal("Повторить", start.FindViewById<Button>(Resource.Id.button_errorRetry).Text);
            }
        }

        [Fact]
        public void Retry_AfterTheServerAnswersAgain_GoesOnToMainActivity()
        {
            TestApp.WaitOutConfigCache();
            Activity start;
            // The server is unreachable only for the launch; the Retry tap after the using block
            // reaches it again.
            using (TestApp.ServerUnreachable())
                start = LaunchUntilError();

            start.FindViewById<Button>(Resource.Id.button_errorRetry).PerformClick();

            Assert.True(TestApp.WaitFor(() => AndroidHost.CurrentActivity?.GetType().Name == "MainActivity"));
            // The start activity must finish itself once it hands over to MainActivity.
            Assert.True(start.IsFinishing);
        }

        private static Activity LaunchUntilError()
        {
            var start = AndroidHost.Launch();
            var errorLayout = start.FindViewById<View>(Resource.Id.include_errorLayout);
            // The error layout appears only after the config request fails, so it is waited for.
            Assert.True(TestApp.WaitFor(() => errorLayout.Visibility == ViewStates.Visible));
            Assert.Equal(AndroidHost.LauncherActivity, start.GetType());
            return start;
        }
    }
}
