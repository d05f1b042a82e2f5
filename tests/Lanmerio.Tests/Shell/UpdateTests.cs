using Android.App;
using Android.Widget;
using DryIoc;
using Lanmerio.Android;
using Lanmerio.Backend;
using Lanmerio.Common.AdminTool;
using Lanmerio.Tests.Account;
using Lanmerio.Tests.Home;
using Xunit;
using static Lanmerio.Tests.Home.HomeSteps;
using static Lanmerio.Tests.Shell.ShellSteps;

namespace Lanmerio.Tests.Shell
{
    public class UpdateTests
    {
        [Fact]
        public void ANewerVersionInTheStore_IsOfferedOnHome_AndUpdateOpensTheStorePage()
        {
            StartHome();
            var admin = TestApp.Container.Resolve<IAdminContext>();
            var config = TestApp.Server.State.AppConfig;
            try
            {
                admin.LastNewAppVersion = string.Empty;
                config.NewAppVersion = "99.0";
                TestApp.WaitOutConfigCache();
                Relaunch();

                // Home's start popups come one at a time: those before the offer are closed with back.
                Assert.True(TestApp.WaitFor(() =>
                {
                    if (Find("SoftUpdateFragment")?.View != null)
                        return true;
                    if (AndroidHost.Dialogs.Count > 0)
                        AndroidHost.PressBack();
                    return false;
                }));
                var popup = Find("SoftUpdateFragment").RequireView();
                Assert.Equal("Доступна новая версия", popup.FindViewById<TextView>(Resource.Id.title).Text);
                popup.FindViewById<Button>(Resource.Id.updateButton).PerformClick();
                Assert.True(TestApp.WaitFor(() => Find("SoftUpdateFragment") == null));
                Assert.Contains(AndroidHost.ExternalIntents, i => i.Data?.ToString() == "market://details?id=" + AndroidHost.PackageName);
                Assert.Equal("99.0", admin.LastNewAppVersion);
            }
            finally
            {
                config.NewAppVersion = null;
                CloseDialogs();
            }
        }

        [Fact]
        public void TheUpdateOffer_IsNotRepeatedForAVersionOffered_NorMadeForOneNotNewer()
        {
            StartHome();
            var admin = TestApp.Container.Resolve<IAdminContext>();
            var config = TestApp.Server.State.AppConfig;
            try
            {
                foreach (var (offered, inStore, marker) in new[] { ("99.0", "99.0", 291), ("", Xamarin.Essentials.AppInfo.VersionString, 292) })
                {
                    admin.LastNewAppVersion = offered;
                    config.NewAppVersion = inStore;
                    // A popup promotion of the region comes after the offer's turn: once it shows, the offer was decided.
                    lock (TestApp.Server.State.ExtraPromotions)
                        TestApp.Server.State.ExtraPromotions.Add(new ExtraPromotionSeed { Id = marker, Name = "Неделя " + marker, Url = "https://shop.example/" + marker });
                    TestApp.WaitOutConfigCache();
                    Relaunch();
                    var offeredAgain = false;
                    Assert.True(TestApp.WaitFor(() =>
                    {
                        offeredAgain |= Find("SoftUpdateFragment") != null;
                        if (Find("ExtraPromotionFragment") != null)
                            return true;
                        if (AndroidHost.Dialogs.Count > 0)
                            AndroidHost.PressBack();
                        return false;
                    }));
                    Assert.False(offeredAgain);
                    Assert.Equal(offered, admin.LastNewAppVersion);
                }
            }
            finally
            {
                config.NewAppVersion = null;
                lock (TestApp.Server.State.ExtraPromotions)
                    TestApp.Server.State.ExtraPromotions.RemoveAll(p => p.Id == 291 || p.Id == 292);
                CloseDialogs();
            }
        }

        [Fact]
        public void AnOldBuild_RefusedByThePersonalCabinet_GetsTheHardUpdateScreen_WhoseButtonOpensTheStorePage()
        {
            TestApp.StartMain();
            AccountSteps.SignOut();
            const string phone = AccountSteps.RegisteredPhone;
            try
            {
                // The device's build (its User-Agent told the server) is below the lowest one served.
                Access.MinBuild = int.Parse(Xamarin.Essentials.AppInfo.BuildString) + 1;
                AccountSteps.Accounts.Codes.TryRemove(phone, out _);
                SendPhone(phone);

                Assert.True(TestApp.WaitFor(() => Find("HardUpdateFragment")?.View != null));
                var screen = Find("HardUpdateFragment").RequireView();
                Assert.Equal("Обновите приложение", screen.FindViewById<TextView>(Resource.Id.hard_update_tvTitle).Text);
                Assert.False(AccountSteps.Accounts.Codes.ContainsKey(phone));
                screen.FindViewById<Button>(Resource.Id.hard_update_btnUpdate).PerformClick();
                Assert.Contains(AndroidHost.ExternalIntents, i => i.Data?.ToString() == "market://details?id=" + AndroidHost.PackageName);
                // It cannot be put off.
                AndroidHost.PressBack();
                Assert.NotNull(Find("HardUpdateFragment"));
            }
            finally
            {
                Access.MinBuild = null;
                AccountSteps.LeaveAsGuest();
            }
        }
    }
}
