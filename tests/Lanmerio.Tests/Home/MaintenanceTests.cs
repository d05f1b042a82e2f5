/*
 * Puts the test server's app config into instant-blocking maintenance and relaunches, then checks
 * that the maintenance dialog shows the configured title, message and button text. The button asks
 * for the config again. While maintenance stays on, the dialog remains; once maintenance is
 * disabled, the same button closes it. Each config change is followed by WaitOutConfigCache so the
 * app reads the new value rather than a cached one. The finally block disables maintenance and
 * presses back until no dialog is left.
 */
using Android.App;
using Android.Widget;
using Lanmerio.Android;
using Lanmerio.Common.AppConfigError;
using Xunit;
using static Lanmerio.Tests.Home.HomeSteps;

namespace Lanmerio.Tests.Home
{
    public class MaintenanceTests
    {
        [Fact]
        public void ServerUnderMaintenance_ShowsItsScreen_WhoseButtonClosesItOnceTheWorkIsOver()
        {
            HomeSteps.StartHome();
            var config = TestApp.Server.State.AppConfig;
            try
            {
                config.MaintenanceStatus = MaintenanceType.InstantBlocking;
                config.MaintenanceTitle = "Технические работы";
                config.MaintenanceMessage = "Приложение заработает к утру";
                config.MaintenanceButtonTitle = "Проверить";
                TestApp.WaitOutConfigCache();

                // The app started again: the config is read again and the server's answer shows the screen.
                Relaunch();
                Assert.True(TestApp.WaitFor(() => Find("MaintenanceDialogFragment")?.View?.FindViewById<TextView>(Resource.Id.maintenance_tvTitle).Text == "Технические работы"));
                var screen = Find("MaintenanceDialogFragment").RequireView();
                Assert.Equal("Приложение заработает к утру", screen.FindViewById<TextView>(Resource.Id.maintenance_tvMessage).Text);

                // While the work goes on, the button keeps the screen.
                var button = screen.FindViewById<Button>(Resource.Id.maintenance_btnAction);
                Assert.Equal("Проверить", button.Text);
                TestApp.WaitOutConfigCache();
                button.PerformClick();
                // The test waits for an app-config request made within the last second, which is
                // the one this click sent, then gives the app 500 ms to act on the answer before
                // checking that the dialog is still there.
                TestApp.WaitFor(() => TestApp.Server.Requests.FindLast(r => r.Request.Contains("/app-config")).At > System.DateTime.UtcNow.AddSeconds(-1));
                System.Threading.Thread.Sleep(500);
                Assert.NotNull(Find("MaintenanceDialogFragment"));

                config.MaintenanceStatus = MaintenanceType.Disabled;
                TestApp.WaitOutConfigCache();
                button.PerformClick();
                Assert.True(TestApp.WaitFor(() => Find("MaintenanceDialogFragment") == null));
            }
            finally
            {
                config.MaintenanceStatus = MaintenanceType.Disabled;
                TestApp.WaitOutConfigCache();
                StartHome();
                TestApp.WaitFor(() =>
                {
                    if (AndroidHost.Dialogs.Count > 0)
                        AndroidHost.PressBack();
                    return AndroidHost.Dialogs.Count == 0;
                });
            }
        }
    }
}
