using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Lanmerio.Android;
using Lanmerio.Android.Controls;
using Xunit;
using static Lanmerio.Tests.Catalog.CatalogSteps;

namespace Lanmerio.Tests.Stores
{
    public class StoresTests
    {
        [Fact]
        public void Stores_QueryFindsTheStoresByNameOrAddress_AndAStoreShowsItsDetails()
        {
            TestApp.StartMain();
            TestApp.OpenTab(Resource.Id.profile_graph);
            while (TestApp.CurrentScreen().GetType().Name != "ProfileFragment")
                AndroidHost.PressBack();
            TestApp.CurrentScreen().RequireView().FindViewById<NavigationCellView>(Resource.Id.ncv_stores).PerformClick();
            WaitForScreen("StoresFragment");
            try
            {
                var screen = TestApp.CurrentScreen().RequireView();
                var input = screen.FindViewById<EditText>(Resource.Id.searchInput);
                var stores = List(Resource.Id.storesRecyclerView);

                input.Text = "Москва";
                Assert.True(TestApp.WaitFor(() => Loaded(stores) && stores.Holders.Count == 3));
                Assert.Equal(new[] { "Ланмерио Тверская", "Ланмерио Арбат", "Ланмерио Гипер Юг" }, Texts(stores, Resource.Id.nameTextView));

                input.Text = "арбат";
                Assert.True(TestApp.WaitFor(() => Loaded(stores) && stores.Holders.Count == 1));
                Assert.Equal("Москва, ул. Арбат, 20", Texts(stores, Resource.Id.addressTextView).Single());

                Tap(stores, Resource.Id.nameTextView, "Ланмерио Арбат");
                WaitForScreen("StoreDetailsFragment");
                var details = TestApp.CurrentScreen().RequireView();
                Assert.True(TestApp.WaitFor(() => details.FindViewById<TextView>(Resource.Id.descriptionTextView).Text == "Ланмерио Арбат: магазин у дома"));
                Assert.Equal("Москва, ул. Арбат, 20", details.FindViewById<TextView>(Resource.Id.addressTextView).Text);
                while (AndroidHost.Dialogs.Count > 0)
                    AndroidHost.PressBack();
                AndroidHost.PressBack();
                WaitForScreen("StoresFragment");

                input = TestApp.CurrentScreen().RequireView().FindViewById<EditText>(Resource.Id.searchInput);
                input.Text = "Владивосток";
                Assert.True(TestApp.WaitFor(() => TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.notFoundView).Visibility == ViewStates.Visible));
            }
            finally
            {
                LeaveToHome();
            }
        }
    }
}
