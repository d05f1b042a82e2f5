using Android.App;
using AndroidX.Fragment.App;
using Lanmerio.Android;
using Lanmerio.Android.Controls;
using Xunit;

namespace Lanmerio.Tests.Android
{
    public class ShellTests
    {
        [Fact]
        public void Tabs_ShowTheirScreens_AndEachTabKeepsItsBackStack()
        {
            TestApp.StartMain();
            Assert.Equal("HomeFragment", TestApp.CurrentScreen().GetType().Name);
            Assert.Empty(AndroidHost.Dialogs);

            foreach (var (tab, screen) in new[]
                     {
                         (Resource.Id.catalog_graph, "CatalogFragment"), (Resource.Id.cart_graph, "CartFragment"),
                         (Resource.Id.profile_graph, "ProfileFragment"),
                     })
            {
                TestApp.OpenTab(tab);
                Assert.Equal(screen, TestApp.CurrentScreen().GetType().Name);
            }

            // The profile's "sales and news" row opens its screen inside the profile tab.
            TestApp.CurrentScreen().RequireView().FindViewById<NavigationCellView>(Resource.Id.ncv_sales_and_news).PerformClick();
            Assert.True(TestApp.WaitFor(() => TestApp.CurrentScreen().GetType().Name == "SalesAndNewsFragment"));

            TestApp.OpenTab(Resource.Id.navigation_home);
            Assert.Equal("HomeFragment", TestApp.CurrentScreen().GetType().Name);
            TestApp.OpenTab(Resource.Id.profile_graph);
            Assert.Equal("SalesAndNewsFragment", TestApp.CurrentScreen().GetType().Name);

            AndroidHost.PressBack();
            Assert.Equal("ProfileFragment", TestApp.CurrentScreen().GetType().Name);

            // The loyalty card needs an account: a guest gets the sign-in sheet and stays where he was.
            TestApp.OpenTab(Resource.Id.cashback_graph);
            Assert.Equal("ProfileFragment", TestApp.CurrentScreen().GetType().Name);
            var signIn = Assert.Single(((FragmentActivity)AndroidHost.CurrentActivity).SupportFragmentManager.Fragments,
                f => f.GetType().Name == "ToolbarContainerFragment");
            ((DialogFragment)signIn).Dismiss();
        }
    }
}
