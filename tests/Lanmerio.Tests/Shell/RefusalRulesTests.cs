using DryIoc;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Common;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Tests.Account;
using Xunit;
using static Lanmerio.Tests.Shell.ShellSteps;

namespace Lanmerio.Tests.Shell
{
    /// <summary>
    /// How the app reads the filter's refusal: its page is "update the app" (a bare 403 is a VPN, as the
    /// VPN screen's test shows).
    /// </summary>
    public class RefusalRulesTests
    {
        [Fact]
        public void TheFiltersPageForAnOldBuild_IsUpdateRequired_AndTheBuildItServesStillPasses()
        {
            var container = TestApp.Container;
            TestApp.StartMain();
            var token20 = container.Resolve<ITokenService>().Token20().GetAwaiter().GetResult().Value.Token;
            var udid = container.Resolve<IDeviceService>().Udid;
            var cabinet = container.Resolve<IPersonalCabinetService>();
            var build = Access.Builds[udid];
            try
            {
                Access.MinBuild = build + 1;
                var refused = cabinet.CheckPhone(token20, AccountSteps.RegisteredPhone, udid, false).GetAwaiter().GetResult();
                Assert.IsType<UpdateRequiredError>(refused.Error);

                Access.MinBuild = build;
                Assert.True(cabinet.CheckPhone(token20, AccountSteps.RegisteredPhone, udid, false).GetAwaiter().GetResult().IsSuccess);
            }
            finally
            {
                Access.MinBuild = null;
                AccountSteps.Accounts.Codes.TryRemove(AccountSteps.RegisteredPhone, out _);
            }
        }
    }
}
