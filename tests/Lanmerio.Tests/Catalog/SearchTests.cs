using Android.App;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Lanmerio.Android;
using Xunit;
using static Lanmerio.Tests.Catalog.CatalogSteps;

namespace Lanmerio.Tests.Catalog
{
    public class SearchTests
    {
        [Fact]
        public void Search_QueryListsTheProductsItNames_AndAQueryThatFindsNothingShowsTheEmptyState()
        {
            OpenSearch();
            try
            {
                Search("яблоко");
                var screen = TestApp.CurrentScreen().RequireView();
                var products = List(Resource.Id.productsRecyclerView);
                Assert.True(TestApp.WaitFor(() => products.Holders.Count == 2));
                Assert.Equal(new[] { "Яблоко красное", "Яблоко зелёное" }, Texts(products, Resource.Id.TitleLabel));
                Assert.Equal("яблоко", screen.FindViewById<TextView>(Resource.Id.searchQueryTextView).Text);
                Assert.True(TestApp.WaitFor(() => screen.FindViewById<TextView>(Resource.Id.productCountTextView).Text == "Найдено 2 товаров"));

                Search("арбуз");
                screen = TestApp.CurrentScreen().RequireView();
                Assert.True(TestApp.WaitFor(() => screen.FindViewById(Resource.Id.emptyView).Visibility == ViewStates.Visible));
                Assert.Equal("Ничего не найдено.", screen.FindViewById<TextView>(Resource.Id.emptyTitleTextView).Text);
            }
            finally
            {
                CloseSearch();
            }
        }
    }
}
