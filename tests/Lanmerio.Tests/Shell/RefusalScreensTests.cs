using Android.Widget;
using Lanmerio.Android;
using Lanmerio.Tests.Account;
using Xunit;
using static Lanmerio.Tests.Home.HomeSteps;
using static Lanmerio.Tests.Shell.ShellSteps;

namespace Lanmerio.Tests.Shell
{
    public class RefusalScreensTests
    {
        [Fact]
        public void ABlockedAccount_GetsTheBlockedAccountScreen_InsteadOfSigningIn()
        {
            const string phone = AccountSteps.RegisteredPhone;
            try
            {
                Access.BlockedPhones[phone] = true;
                AccountSteps.OpenCodeScreen(phone);
                AccountSteps.EnterCode(AccountSteps.SentCode(phone));

                Assert.True(TestApp.WaitFor(() => Find("BlockedAccountFragment")?.View != null));
                var screen = Find("BlockedAccountFragment").RequireView();
                Assert.Equal("Аккаунт заблокирован", screen.FindViewById<TextView>(Resource.Id.blocked_account_title_text_view).Text);
                Assert.False(AccountSteps.User.Authorized);
                screen.FindViewById<Button>(Resource.Id.blocked_account_go_home_button).PerformClick();
                Assert.True(TestApp.WaitFor(() => Find("BlockedAccountFragment") == null));
            }
            finally
            {
                Access.BlockedPhones.Clear();
                AccountSteps.LeaveAsGuest();
            }
        }

        [Fact]
        public void FromAVpnExit_TheAppComingBackShowsTheVpnScreen_WhoseButtonClosesIt()
        {
            StartHome();
            try
            {
                Access.VpnAddresses["127.0.0.1"] = true;
                TestApp.WaitOutConfigCache();
                LeaveAndReturn();

                Assert.True(TestApp.WaitFor(() => Find("VpnDialogFragment")?.View != null));
                var screen = Find("VpnDialogFragment").RequireView();
                Assert.Equal("Отключите VPN", screen.FindViewById<TextView>(Resource.Id.vpn_tvTitle).Text);
                Access.VpnAddresses.Clear();
                screen.FindViewById<Button>(Resource.Id.vpn_btnClose).PerformClick();
                Assert.True(TestApp.WaitFor(() => Find("VpnDialogFragment") == null));
            }
            finally
            {
                Access.VpnAddresses.Clear();
                CloseDialogs();
            }
        }
    }
}
