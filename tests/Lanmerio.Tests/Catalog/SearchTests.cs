/*
 * Drives the app's search screens through their views. Each test opens search from home, sends
 * queries through the search form and reads the result list, the found-count text or the empty
 * view. The filter tests first search "ы" to get six products, then open the filters screen. They
 * either pick a brand in its multi-check dialog or tick the sale check, apply, and compare the
 * narrowed list. Every test closes the search in a finally block and returns to the home tab, so
 * no query or filter carries over into the next test.
 */
using Android.App;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using System.Linq;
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
                // Search leaves a new results screen, so its view is read after the call returns
                // and read again after the second query.
                var screen = TestApp.CurrentScreen().RequireView();
                var products = List(Resource.Id.productsRecyclerView);
                // The rows arrive after the screen opens, so the count is waited for before the
                // titles are compared.
                Assert.True(TestApp.WaitFor(() => products.Holders.Count == 2));
                Assert.Equal(new[] { "Яблоко красное", "Яблоко зелёное" }, Texts(products, Resource.Id.TitleLabel));
                Assert.Equal("яблоко", screen.FindViewById<TextView>(Resource.Id.searchQueryTextView).Text);
                // The count text is filled when the results load, so it too is waited for rather
                // than read at once.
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

        [Fact]
        public void SearchFilters_ABrandPickedInTheMultiCheckDialogNarrowsTheResults()
        {
            OpenSearch();
            try
            {
                SearchSixProducts_AndOpenTheFilters();
                var filters = TestApp.CurrentScreen().RequireView().FindViewById<ListView>(Resource.Id.filtersListView);
                // Only the ListView's laid-out child views are scanned, so the "Бренд" row must be
                // on screen to be found.
                var brand = Enumerable.Range(0, filters.ChildCount).Select(filters.GetChildAt)
                    .First(v => v.FindViewById<TextView>(Resource.Id.title)?.Text == "Бренд");
                AfterLastTap();
                brand.PerformClick();

                // The brand picker is not the tab's current screen, so FindFragment searches the
                // whole activity; the wait lasts until its view exists.
                Assert.True(TestApp.WaitFor(() => FindFragment("SearchProductsFilterMulticheckFragment")?.View != null));
                var dialog = FindFragment("SearchProductsFilterMulticheckFragment").RequireView();
                var options = dialog.FindViewById<RecyclerView>(Resource.Id.resultLst);
                Assert.True(TestApp.WaitFor(() => Loaded(options)));
                // A CheckBox is a TextView, so Tap can match the option's row by the check box's
                // own text.
                Tap(options, Resource.Id.cb_selected, "Сад у дома");
                Assert.True(TestApp.WaitFor(() => options.Holders.Single(h => h.ItemView.FindViewById<CheckBox>(Resource.Id.cb_selected).Text == "Сад у дома")
                    .ItemView.FindViewById<CheckBox>(Resource.Id.cb_selected).Checked));
                AfterLastTap();
                // The dialog's apply only sets the chosen brand on the filters screen; that
                // screen's own apply, below, runs the narrowed search.
                dialog.FindViewById(Resource.Id.applyButton).PerformClick();

                AfterLastTap();
                TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.applyButton).PerformClick();
                WaitForScreen("SearchProductsResultFragment");
                var products = List(Resource.Id.productsRecyclerView);
                // Of the six products only these two carry the chosen brand, so the list must
                // shrink to two rows.
                Assert.True(TestApp.WaitFor(() => Loaded(products) && products.Holders.Count == 2));
                Assert.Equal(new[] { "Апельсины", "Огурцы гладкие" }, Texts(products, Resource.Id.TitleLabel));
            }
            finally
            {
                CloseSearch();
            }
        }

        [Fact]
        public void SearchFilters_TheSaleCheckNarrowsTheResults_AndIsShownCheckedWhenTheFiltersOpenAgain()
        {
            OpenSearch();
            try
            {
                SearchSixProducts_AndOpenTheFilters();
                var sale = SaleCheck();
                Assert.False(sale.Checked);
                sale.PerformClick();
                AfterLastTap();
                TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.applyButton).PerformClick();
                WaitForScreen("SearchProductsResultFragment");
                var products = List(Resource.Id.productsRecyclerView);
                Assert.True(TestApp.WaitFor(() => Loaded(products) && products.Holders.Count == 1), "the sale check did not narrow the results");
                Assert.Equal(new[] { "Апельсины" }, Texts(products, Resource.Id.TitleLabel));

                // The filters are reopened to show they keep the applied sale check; Back then
                // leaves them unchanged.
                AfterLastTap();
                TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.filtersButton).PerformClick();
                WaitForScreen("SearchFiltersFragment");
                Assert.True(SaleCheck().Checked, "the applied sale check is not shown checked");
                AndroidHost.PressBack();
                WaitForScreen("SearchProductsResultFragment");
            }
            finally
            {
                CloseSearch();
            }
        }

        /// <summary>
        /// The six products whose titles hold "ы" found, and the filters opened over them.
        /// </summary>
        private static void SearchSixProducts_AndOpenTheFilters()
        {
            Search("ы");
            var products = List(Resource.Id.productsRecyclerView);
            // The six rows must have loaded before the filters are opened over them.
            Assert.True(TestApp.WaitFor(() => Loaded(products) && products.Holders.Count == 6));

            AfterLastTap();
            TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.filtersButton).PerformClick();
            WaitForScreen("SearchFiltersFragment");
        }

        private static CheckBox SaleCheck()
        {
            var filters = TestApp.CurrentScreen().RequireView().FindViewById<ListView>(Resource.Id.filtersListView);
            // Rows without a check box, such as the brand row, give null, hence the
            // null-conditional text check.
            return Enumerable.Range(0, filters.ChildCount).Select(i => filters.GetChildAt(i).FindViewById<CheckBox>(Resource.Id.check_box))
                .First(c => c?.Text == "Со скидкой");
        }
    }
}
