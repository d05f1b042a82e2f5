/*
 * Checks the path from home's recommendation block to its show-all list and on to a product's
 * details. The titles read from the block's tiles become the expected list. The full list must
 * show the same six products in the same order, and the second of them is tapped to show that a
 * row leads to the matching details.
 */
using System.Linq;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android;
using Lanmerio.Tests.Home;
using Xunit;
using static Lanmerio.Tests.Catalog.CatalogSteps;

namespace Lanmerio.Tests.Catalog
{
    public class ShowAllTests
    {
        /// <summary>
        /// "Show all": home's "Рекомендуем вам" block holds the products the recommendation server picked
        /// for the store; its "show all" opens them as one list with its title and count, and a
        /// product of the list opens its details.
        /// </summary>
        [Fact]
        public void ShowAll_OfAHomeRecommendationBlock_ListsItsProducts()
        {
            HomeSteps.StartHome();
            try
            {
                var blocks = List(Resource.Id.recommendationBlocksRecyclerView);
                // Blocks load asynchronously, so the wait covers both the loaded state and the
                // presence of the titled block.
                Assert.True(TestApp.WaitFor(() => Loaded(blocks) && Texts(blocks, Resource.Id.recommendationsTitle).Contains("Рекомендуем вам")));
                var block = blocks.Holders.First(h => h.ItemView.FindViewById<TextView>(Resource.Id.recommendationsTitle).Text == "Рекомендуем вам").ItemView;
                var tiles = block.FindViewById<RecyclerView>(Resource.Id.recommendationProductsRecyclerView);
                Assert.True(TestApp.WaitFor(() => Loaded(tiles)));
                var recommended = Texts(tiles, Resource.Id.TitleLabel);
                // The block's tiles must hold six products, the same number the full list's total
                // must show.
                Assert.Equal(6, recommended.Count);

                AfterLastTap();
                block.FindViewById(Resource.Id.recommendationsShowAll).PerformClick();
                WaitForScreen("StaticProductListFragment");
                var screen = TestApp.CurrentScreen().RequireView();
                var list = screen.FindViewById<RecyclerView>(Resource.Id.productsRecyclerView);
                // The list and its total-count label are awaited together.
                Assert.True(TestApp.WaitFor(() => Loaded(list) && screen.FindViewById<TextView>(Resource.Id.totalCountTextView).Text == "6"));
                Assert.Equal("Рекомендуем вам", screen.FindViewById<TextView>(Resource.Id.toolbarTitle).Text);
                // The full list's rows use a title id, not the TitleLabel id the tiles use.
                Assert.Equal(recommended, Texts(list, Resource.Id.title));

                // The second title is used, so details opened on the first row would fail the
                // check.
                Tap(list, Resource.Id.title, recommended[1]);
                WaitForScreen("ProductDetailsFragment");
                var details = TestApp.CurrentScreen().RequireView();
                Assert.True(TestApp.WaitFor(() => details.FindViewById<TextView>(Resource.Id.productTitle).Text == recommended[1]));
            }
            finally
            {
                LeaveToHome();
            }
        }
    }
}
