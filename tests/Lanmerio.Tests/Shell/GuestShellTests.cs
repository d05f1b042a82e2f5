using System.Linq;
using Android.App;
using Android.Content;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.BottomNavigation;
using Lanmerio.Android;
using Lanmerio.Android.Base;
using Lanmerio.Tests.Account;
using Xunit;
using static Lanmerio.Tests.Catalog.CatalogSteps;

namespace Lanmerio.Tests.Shell
{
    public class GuestShellTests
    {
        [Fact]
        public void SignedOutCatalogue_ShowsTheCategories_AndAnotherTabReturnsAuthToItsCallerWhichSignsIn()
        {
            var main = TestApp.StartMain();
            AccountSteps.SignOut();
            try
            {
                // The signed-out shell, started for its result as its caller does.
                main.StartActivityForResult(new Intent(main, typeof(BottomNavigationHostFragment).Assembly.GetType("Lanmerio.Android.MainNotAuthActivity")), 1);
                var shell = (FragmentActivity)AndroidHost.CurrentActivity;
                Assert.Equal("MainNotAuthActivity", shell.GetType().Name);

                // Its one tab, the catalogue, shows the server's categories.
                RecyclerView categories = null;
                Assert.True(TestApp.WaitFor(() => (categories = Catalogue(shell)?.View?.FindViewById<RecyclerView>(Resource.Id.categoriesRecyclerView)) != null && Loaded(categories)));
                Assert.Equal(new[] { "Фрукты и овощи", "Молочные продукты", "Хлеб" }, Texts(categories, Resource.Id.title));

                // Another tab needs an account: the shell closes with Auth, and its caller shows the sign-in sheet.
                shell.FindViewById<BottomNavigationView>(Resource.Id.not_auth_bottom_navigation).SelectedItemId = Resource.Id.profile_graph;
                Assert.True(TestApp.WaitFor(() => AndroidHost.CurrentActivity == main && shell.IsFinishing
                    && AccountSteps.SheetScreen?.GetType().Name == "AuthOrRegisterFragment"));
            }
            finally
            {
                AccountSteps.LeaveAsGuest();
            }
        }

        private static Fragment Catalogue(FragmentActivity shell) =>
            shell.SupportFragmentManager.Fragments.FirstOrDefault()?.ChildFragmentManager.Fragments.FirstOrDefault()?
                .ChildFragmentManager.Fragments.FirstOrDefault(f => f.GetType().Name == "CatalogFragment");
    }
}
