/*
 * Exercises the screens reached from a product: the card's picture gallery and brand link, the
 * reviews opened from a recommended tile, and the list of other stores that stock a product the
 * chosen pickup store lacks. Each test checks what the app renders and, where possible, the
 * server's own data: CatalogState and ProductExtrasState read from TestApp.Server.State, the
 * server's request log, or the shopper's record. Every test does its setup before try and its exit
 * step in finally, so the exit step runs whether or not an assertion fails.
 */
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager2.Widget;
using Lanmerio.Android;
using Lanmerio.Android.Controls.ZoomableImageSlider;
using Lanmerio.Backend;
using Lanmerio.Tests.Home;
using Xunit;
using static Lanmerio.Tests.Cart.CartSteps;
using static Lanmerio.Tests.Catalog.CatalogSteps;

namespace Lanmerio.Tests.Catalog
{
    /// <summary>
    /// Product details: the screens a product's card and tile open: the zoomable pictures, the brand's products,
    /// the reviews, the stores that have it.
    /// </summary>
    public class ProductDetailsTests
    {
        /// <summary>
        /// On the card, a picture tapped opens the zoomable gallery of the product's pictures; the
        /// brand tapped opens the list of the brand's products the server filtered.
        /// </summary>
        [Fact]
        public void ProductDetails_APictureOpensTheGallery_AndTheBrandItsProducts()
        {
            // OpenProducts walks from the category to its subcategory and returns the product
            // list; it runs before try, so if it throws, LeaveToHome is skipped.
            var products = OpenProducts("Фрукты и овощи", "Фрукты");
            try
            {
                Tap(products, Resource.Id.TitleLabel, "Яблоко зелёное");
                WaitForScreen("ProductDetailsFragment");
                var screen = TestApp.CurrentScreen().RequireView();
                // The to-cart button's label is the sign that the card has bound its product.
                Assert.True(TestApp.WaitFor(() => screen.FindViewById<Button>(Resource.Id.toCartButton).Text == "В корзину"));
                // The product is discounted, neither new nor with cashback: only the discount's badge is shown.
                Assert.True(TestApp.WaitFor(() => screen.FindViewById(Resource.Id.discountTextView).IsShown
                    && new[] { Resource.Id.newProductTextView, Resource.Id.cashbackTextView }.All(id => !screen.FindViewById(id).IsShown)));
                // The discount badge shows a bare signed number, minus twenty here.
                Assert.Equal("-20", screen.FindViewById<TextView>(Resource.Id.discountTextView).Text);

                var pictures = screen.FindViewById<ViewPager2>(Resource.Id.productImages);
                // The product has two pictures; the second one is clicked so that the gallery's
                // starting index differs from zero.
                Assert.True(TestApp.WaitFor(() => pictures.Holders.Count == 2));
                AfterLastTap();
                pictures.Holders[1].ItemView.FindViewById(Resource.Id.productImage).PerformClick();
                Assert.True(TestApp.WaitFor(() => FindFragment("ZoomableImageSliderFragment")?.View != null));
                var gallery = (ZoomableImageSliderFragment)FindFragment("ZoomableImageSliderFragment");
                // The gallery must hold the same two pictures, open on index 1, the one tapped,
                // and its own ViewPager2 must page over both.
                Assert.Equal(2, gallery.ImageItemViewModels.Count);
                Assert.Equal(1, gallery.CurrentIndex);
                Assert.Equal(2, ((ViewPager2)gallery.View).Adapter.ItemCount);
                // Back closes the gallery; the wait below confirms the fragment is gone before the
                // brand row on the same card view is clicked.
                AndroidHost.PressBack();
                Assert.True(TestApp.WaitFor(() => FindFragment("ZoomableImageSliderFragment") == null));

                AfterLastTap();
                screen.FindViewById(Resource.Id.llBrand).PerformClick();
                WaitForScreen("ProductsFragment");
                var brand = List(Resource.Id.productsRecyclerView);
                // The brand's list holds four products, including the green apple this test came
                // from.
                Assert.True(TestApp.WaitFor(() => Loaded(brand) && brand.Holders.Count == 4));
                // The toolbar shows the brand's name, Сад у дома.
                Assert.Equal("Сад у дома", TestApp.CurrentScreen().RequireView().FindViewById<TextView>(Resource.Id.toolbarTitle).Text);
                Assert.Equal(new[] { "Яблоко красное", "Яблоко зелёное", "Апельсины", "Огурцы гладкие" }, Texts(brand, Resource.Id.TitleLabel));
                // The request log must contain a call to the brand's products path, so the four
                // products are the server's filtered answer.
                Assert.Contains(TestApp.Server.Requests.ToList(), r => r.Request.Contains("/brands/sad/products"));
            }
            finally
            {
                LeaveToHome();
            }
        }

        /// <summary>
        /// On home's recommendations, a product's rating tapped opens its reviews: the server's,
        /// newest first, the rating on the tile their average.
        /// </summary>
        [Fact]
        public void Reviews_OfARecommendedProduct_AreTheServersReviews()
        {
            // StartHome runs before try, so LeaveToHome runs only once home was reached.
            HomeSteps.StartHome();
            try
            {
                var blocks = List(Resource.Id.recommendationBlocksRecyclerView);
                Assert.True(TestApp.WaitFor(() => Loaded(blocks)));
                var tiles = blocks.Holders[0].ItemView.FindViewById<RecyclerView>(Resource.Id.recommendationProductsRecyclerView);
                Assert.True(TestApp.WaitFor(() => Loaded(tiles)));
                // The first tile of the first block with a visible rating layout is taken, so the
                // test does not depend on which product the server recommends first.
                var tile = tiles.Holders.Select(h => h.ItemView).First(v => v.FindViewById(Resource.Id.RatingLayout).Visibility == ViewStates.Visible);
                var title = tile.FindViewById<TextView>(Resource.Id.TitleLabel).Text;
                // The tile's title is mapped back to a product code through the server's catalog;
                // Single throws if two products share the title.
                var code = CatalogState.Of(TestApp.Server.State).Products.Single(p => p.Title == title).Code;
                var reviews = ProductExtrasState.Of(TestApp.Server.State).ReviewsOf(code);
                // The average is formatted with 0.#, at most one decimal in the current culture:
                // averages of 4, 4.5 and 4.666 show as 4, 4.5 and 4.7, with the culture's
                // separator.
                Assert.Equal($"{reviews.Average(r => r.Rate):0.#}", tile.FindViewById<TextView>(Resource.Id.RatingTextView).Text);
                Assert.Equal($"{reviews.Count}", tile.FindViewById<TextView>(Resource.Id.ReviewCountTextView).Text);

                AfterLastTap();
                tile.FindViewById(Resource.Id.RatingLayout).PerformClick();
                WaitForScreen("ProductReviewsFragment");
                var list = List(Resource.Id.reviewsRecyclerView);
                Assert.True(TestApp.WaitFor(() => Loaded(list)));
                // Both lists are compared in the order ReviewsOf returns them, so the screen must
                // keep the server's order.
                Assert.Equal(reviews.Select(r => r.AuthorName), Texts(list, Resource.Id.authorTextView));
                Assert.Equal(reviews.Select(r => r.Text), Texts(list, Resource.Id.reviewTextView));
            }
            finally
            {
                LeaveToHome();
            }
        }

        /// <summary>
        /// Signed in with pickup in a store that has run out of a product: its tile says how many
        /// other stores have it, and tapped lists them with their quantities.
        /// </summary>
        [Fact]
        public void AvailableShops_OfAProductTheStoreLacks_AreTheServersStoresThatStockIt()
        {
            SignInWithEmptyCart();
            try
            {
                // Pickup in the Тверская store is chosen first, and the server's record of the
                // pickup method is awaited before the catalog is opened.
                PickupIn(OpenAddressSheetFromHome(), "Магазин на Тверской");
                Wait(() => Shopper().Method == Lanmerio.Common.Ecom.AddressStoreSelection.ReceivingMethod.Pickup, "pickup did not reach the server");

                var products = OpenProducts("Молочные продукты", "Молоко");
                // Tile is a local function that finds the milk's tile again on every call, because
                // RecyclerView holders can be rebound to other items as the list changes.
                View Tile() => products.Holders.Select(h => h.ItemView).First(v => v.FindViewById<TextView>(Resource.Id.TitleLabel).Text == "Молоко 2,5%");
                var label = Tile().FindViewById<TextView>(Resource.Id.AvailableInShopLabel);
                Wait(() => label.Visibility == ViewStates.Visible, "the tile does not say where the product is");
                // The label counts the other stores that stock the product, one here, while the
                // tile still says it is out of stock.
                Assert.Equal("Есть в 1 магазине", label.Text);
                Assert.Equal("Нет в наличии", Tile().FindViewById<TextView>(Resource.Id.OutOfStockLabel).Text);

                AfterLastTap();
                label.PerformClick();
                Wait(() => FindFragment("AvailableShopsPopupFragment")?.View != null, "the stores did not open");
                var popup = FindFragment("AvailableShopsPopupFragment").RequireView();
                var shops = popup.FindViewById<RecyclerView>(Resource.Id.shopsRecyclerView);
                Wait(() => Loaded(shops), "the stores are not listed");
                // Each expected array has one element, so the popup must list exactly one store,
                // with its address and a quantity of 8.
                Assert.Equal(new[] { "Магазин на Невском" }, Texts(shops, Resource.Id.shopNameTextView));
                Assert.Equal(new[] { "Санкт-Петербург, Невский пр., 10" }, Texts(shops, Resource.Id.shopAddressTextView));
                Assert.Equal(new[] { "В наличии: 8 шт" }, Texts(shops, Resource.Id.shopQtyTextView));
                AfterLastTap();
                popup.FindViewById(Resource.Id.closeButton).PerformClick();
                // The close button must remove the popup's fragment, not just hide its view.
                Wait(() => FindFragment("AvailableShopsPopupFragment") == null, "the stores did not close");
            }
            finally
            {
                Leave();
            }
        }
    }
}
