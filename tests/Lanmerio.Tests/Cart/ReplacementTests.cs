using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android;
using Lanmerio.Backend;
using Lanmerio.Tests.Catalog;
using Xunit;
using static Lanmerio.Tests.Cart.CartSteps;

namespace Lanmerio.Tests.Cart
{
    public class ReplacementTests
    {
        /// <summary>
        /// The store's stock of pears (as seeded: 20).
        /// </summary>
        private static void PearsInStock(double qty) => CatalogState.Of(TestApp.Server.State).Products.Single(p => p.Code == "pear").Stock.Qty = qty;

        private static RecyclerView Rows(View view, int id) => view.FindViewById<RecyclerView>(id);

        /// <summary>
        /// The cart: under a cart with apples, the recommendations block shows what the server says is
        /// bought with them (milk, bought with apples in an earlier order); a tile opens its product.
        /// </summary>
        [Fact]
        public void CartRecommendations_WhatIsBoughtWithTheCartsProducts()
        {
            SignInWithEmptyCart();
            try
            {
                AddFromCatalog("Фрукты и овощи", "Фрукты", "Яблоко красное");
                OpenCart(1);
                var blocks = Rows(TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.cartRecommendationsView), Resource.Id.recommendationBlocksRecyclerView);
                RecyclerView tiles = null;
                Wait(() => blocks.Holders.Count == 1 && (tiles = Rows(blocks.Holders[0].ItemView, Resource.Id.recommendationProductsRecyclerView)).Holders.Count > 0,
                    "the recommendations did not load");
                Assert.Equal("С этим покупают", blocks.Holders[0].ItemView.FindViewById<TextView>(Resource.Id.recommendationsTitle).Text);
                var titles = CatalogSteps.Texts(tiles, Resource.Id.TitleLabel);
                Assert.Contains("Молоко 3,2%", titles);
                Assert.DoesNotContain("Яблоко красное", titles);

                CatalogSteps.AfterLastTap();
                tiles.Holders.First(h => h.ItemView.FindViewById<TextView>(Resource.Id.TitleLabel).Text == "Молоко 3,2%").ItemView.PerformClick();
                CatalogSteps.WaitForScreen("ProductDetailsFragment");
            }
            finally
            {
                Leave();
            }
        }

        /// <summary>
        /// Unavailable products replaced: the store picked for pickup has sold out of the cart's pears: the cart shows them
        /// unavailable and finds replacements; the replacement screen offers the other fruits in stock, "similar" lists
        /// them, and "delete" takes the pears out of the cart on the server.
        /// </summary>
        [Fact]
        public void ReplaceUnavailableProducts_SimilarListed_TheUnavailableDeleted()
        {
            SignInWithEmptyCart();
            try
            {
                AddFromCatalog("Фрукты и овощи", "Фрукты", "Яблоко красное", "Груша сочная");
                OpenCart(2);
                // The store the shopper picks up from has sold out of pears: the cart, read again
                // for the store, has them unavailable.
                PearsInStock(0);
                PickupIn(OpenAddressSheet(), "Магазин на Тверской");
                var cart = TestApp.CurrentScreen().RequireView();
                Wait(() => CatalogSteps.Texts(Rows(cart, Resource.Id.cartUnavailableItemsRecyclerView), Resource.Id.cartUnavailableItemTitle).SequenceEqual(new[] { "Груша сочная" }),
                    "the pears are not shown unavailable");
                Wait(() => cart.FindViewById(Resource.Id.cartFindReplacementButton).Visibility == ViewStates.Visible, "no replacement is offered");
                Repeat(() => cart.FindViewById(Resource.Id.cartFindReplacementButton).PerformClick(),
                    () => TestApp.CurrentScreen().GetType().Name == "ProductsReplacementFragment", "the replacements did not open");

                var items = CatalogSteps.List(Resource.Id.productsReplacement_rvItems);
                Wait(() => items.Holders.Count == 1, "the unavailable product is not listed");
                Assert.True(items.IsShown, "the replacement list is not shown");
                var row = items.Holders[0].ItemView;
                Assert.Equal("Груша сочная", row.FindViewById<TextView>(Resource.Id.cartReplacementListitem_tvName).Text);
                Assert.Equal(4, Rows(row, Resource.Id.cartReplacementListitem_rvRecommendations).Holders.Count);
                CatalogSteps.AfterLastTap();
                row.FindViewById(Resource.Id.cartReplacementListitem_tvSimilar).PerformClick();
                CatalogSteps.WaitForScreen("StaticProductListFragment");
                var similar = CatalogSteps.List(Resource.Id.productsRecyclerView);
                Wait(() => CatalogSteps.Texts(similar, Resource.Id.title).OrderBy(t => t)
                    .SequenceEqual(new[] { "Апельсины", "Бананы", "Яблоко зелёное", "Яблоко красное" }), "the similar products are not listed");

                AndroidHost.PressBack();
                CatalogSteps.WaitForScreen("ProductsReplacementFragment");
                CatalogSteps.AfterLastTap();
                CatalogSteps.List(Resource.Id.productsReplacement_rvItems).Holders[0].ItemView.FindViewById(Resource.Id.cartReplacementListitem_tvDelete).PerformClick();
                Wait(() => Shopper().Lines.Select(l => l.OfferId).SequenceEqual(new long[] { 1 }), "the pears were not deleted on the server");
                CatalogSteps.WaitForScreen("CartFragment");
            }
            finally
            {
                PearsInStock(20);
                Leave();
            }
        }
    }
}
