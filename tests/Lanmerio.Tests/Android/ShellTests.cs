using Android.App;
using System.Linq;
using AndroidX.Fragment.App;
using Lanmerio.Android.Base;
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
            var main = TestApp.StartMain();
            // What another test left open over the shell is closed first.
            for (var i = 0; i < 5 && AndroidHost.Dialogs.Count > 0; i++)
                AndroidHost.PressBack();
            Assert.Empty(AndroidHost.Dialogs);
            // A tab's first screen, under what the user opened in it.
            Fragment TabRoot() => main.SupportFragmentManager.Fragments.OfType<BottomNavigationHostFragment>().Single()
                .GetContainer().ChildFragmentManager.Fragments.First();

            foreach (var (tab, screen) in new[]
                     {
                         (Resource.Id.navigation_home, "HomeFragment"), (Resource.Id.catalog_graph, "CatalogFragment"),
                         (Resource.Id.cart_graph, "CartFragment"), (Resource.Id.profile_graph, "ProfileFragment"),
                     })
            {
                TestApp.OpenTab(tab);
                Assert.Equal(screen, TabRoot().GetType().Name);
            }

            for (var i = 0; i < 5 && TestApp.CurrentScreen().GetType().Name != "ProfileFragment"; i++)
                AndroidHost.PressBack();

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
