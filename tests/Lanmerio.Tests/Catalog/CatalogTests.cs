/*
 * Walks the catalog screens against the test server's data: the category list unfolding into
 * subcategories, a subcategory's product list, the filters with the server's counts, a category's
 * promotion banner and a product's details. The helpers come from CatalogSteps through a static
 * import: OpenCatalog and OpenProducts open screens, Tap and Texts work on lists by a view id and
 * a row text, WaitForScreen waits for a fragment by type name, and AfterLastTap is called before
 * taps. Each test ends with LeaveToHome.
 */
using System.Linq;
using Android.App;
using Android.Widget;
using Lanmerio.Android;
using Xunit;
using static Lanmerio.Tests.Catalog.CatalogSteps;

namespace Lanmerio.Tests.Catalog
{
    public class CatalogTests
    {
        [Fact]
        public void Catalog_CategoryUnfoldsItsSubcategories_AndASubcategoryListsItsProducts()
        {
            var categories = OpenCatalog();
            Assert.Equal(new[] { "Фрукты и овощи", "Молочные продукты", "Хлеб" }, Texts(categories, Resource.Id.title));

            Tap(categories, Resource.Id.title, "Фрукты и овощи");
            // Tapping a category inserts its subcategories right after it and leaves the other
            // categories in place.
            Assert.Equal(new[] { "Фрукты и овощи", "Фрукты", "Овощи", "Молочные продукты", "Хлеб" }, Texts(categories, Resource.Id.title));

            Tap(categories, Resource.Id.title, "Фрукты");
            WaitForScreen("ProductsFragment");
            var products = List(Resource.Id.productsRecyclerView);
            // The count is awaited before the titles are compared, so a half-filled list does not
            // fail the comparison.
            Assert.True(TestApp.WaitFor(() => products.Holders.Count == 5));
            Assert.Equal(new[] { "Яблоко красное", "Яблоко зелёное", "Бананы", "Груша сочная", "Апельсины" },
                Texts(products, Resource.Id.TitleLabel));
            LeaveToHome();
        }

        [Fact]
        public void CategoryFilters_ABrandACountryAndAPriceTheServerCounts_NarrowTheList()
        {
            OpenProducts("Фрукты и овощи", "Фрукты");
            AfterLastTap();
            TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.filtersButton).PerformClick();
            WaitForScreen("ProductFiltersFragment");
            var screen = TestApp.CurrentScreen().RequireView();
            var rows = screen.FindViewById<LinearLayout>(Resource.Id.filtersContainer);
            var apply = screen.FindViewById<Button>(Resource.Id.applyButton);
            // The apply button's text holds the server's count: four filter rows and "Показать 5
            // товаров", the whole subcategory.
            Assert.True(TestApp.WaitFor(() => rows.ChildCount == 4 && apply.Text == "Показать 5 товаров"));

            Pick(rows, "Бренд", "ProductFilterMulticheckFragment", "Сад у дома");
            // Each pick narrows the count, 5 to 3 by brand, then 2 by country, and the button's
            // noun changes its Russian plural form with the number.
            Assert.True(TestApp.WaitFor(() => apply.Text == "Показать 3 товара"));
            Pick(rows, "Страна", "ProductFilterRadioFragment", "Россия");
            Assert.True(TestApp.WaitFor(() => apply.Text == "Показать 2 товара"));

            // The price filter is the first row; its "to" field is typed into between gaining and
            // losing focus, as a user does.
            var upTo = rows.GetChildAt(0).FindViewById<EditText>(Resource.Id.catalog_filters_item_view_to);
            upTo.RequestFocus();
            upTo.Text = "120";
            upTo.ClearFocus();
            // A price up to 120 leaves one product, and the count is awaited because the server
            // recounts it.
            Assert.True(TestApp.WaitFor(() => apply.Text == "Показать 1 товар"));

            AfterLastTap();
            apply.PerformClick();
            WaitForScreen("ProductsFragment");
            var products = List(Resource.Id.productsRecyclerView);
            // Loaded is checked together with the holder count, so the count of a list still
            // loading is not read.
            Assert.True(TestApp.WaitFor(() => Loaded(products) && products.Holders.Count == 1));
            Assert.Equal("Яблоко зелёное", Texts(products, Resource.Id.TitleLabel).Single());

            // Opened again, the filters hold the choice; reset and applied, the whole list is back.
            AfterLastTap();
            TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.filtersButton).PerformClick();
            WaitForScreen("ProductFiltersFragment");
            screen = TestApp.CurrentScreen().RequireView();
            apply = screen.FindViewById<Button>(Resource.Id.applyButton);
            // Reopened, the filters still give the count of 1 from the choice made above.
            Assert.True(TestApp.WaitFor(() => apply.Text == "Показать 1 товар"));
            AfterLastTap();
            screen.FindViewById(Resource.Id.resetText).PerformClick();
            // Resetting brings the count back to 5 before anything is applied.
            Assert.True(TestApp.WaitFor(() => apply.Text == "Показать 5 товаров"));
            AfterLastTap();
            apply.PerformClick();
            WaitForScreen("ProductsFragment");
            products = List(Resource.Id.productsRecyclerView);
            Assert.True(TestApp.WaitFor(() => Loaded(products) && products.Holders.Count == 5));
            LeaveToHome();
        }

        /// <summary>
        /// The filter's row tapped, the option ticked in its picker and applied.
        /// </summary>
        private static void Pick(LinearLayout rows, string filter, string picker, string option)
        {
            AfterLastTap();
            // The filter's row is found by its title among the container's children; First throws
            // when no row has that title.
            Enumerable.Range(0, rows.ChildCount).Select(rows.GetChildAt)
                .First(r => r.FindViewById<TextView>(Resource.Id.tv_title)?.Text == filter).PerformClick();
            // The picker opens as a fragment found by type name; its view is awaited before the
            // list inside it is used.
            Assert.True(TestApp.WaitFor(() => FindFragment(picker)?.View != null));
            var dialog = FindFragment(picker).RequireView();
            var options = dialog.FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.resultLst);
            Assert.True(TestApp.WaitFor(() => Loaded(options)));
            // The option is found by the text of its cb_selected view.
            Tap(options, Resource.Id.cb_selected, option);
            AfterLastTap();
            dialog.FindViewById(Resource.Id.applyButton).PerformClick();
        }

        [Fact]
        public void CategoryBanner_ShowsItsPromotionsTexts_AndItsLinkOpensThePromotion()
        {
            OpenProducts("Фрукты и овощи", "Фрукты");
            var screen = TestApp.CurrentScreen().RequireView();
            // The banner's title is awaited because the promotion reaches the screen after the
            // products.
            Assert.True(TestApp.WaitFor(() => screen.FindViewById<TextView>(Resource.Id.salesAndNewsTitle)?.Text == "Фруктовая неделя"));
            Assert.Equal("Бананы и апельсины дешевле", screen.FindViewById<TextView>(Resource.Id.salesAndNewsDescription).Text);
            AfterLastTap();
            screen.FindViewById<TextView>(Resource.Id.salesAndNewsLinkTextView).PerformClick();
            WaitForScreen("PromotionFragment");
            var page = TestApp.CurrentScreen().RequireView();
            // The promotion's page is checked by its toolbar title, the same title the banner
            // showed.
            Assert.True(TestApp.WaitFor(() => page.FindViewById<TextView>(Resource.Id.textView_toolbarTitle).Text == "Фруктовая неделя"));
            LeaveToHome();
        }

        [Fact]
        public void ProductDetails_ShowTheBlocksOfTheProductTheServerSent()
        {
            var products = OpenProducts("Фрукты и овощи", "Фрукты");
            Tap(products, Resource.Id.TitleLabel, "Яблоко зелёное");
            WaitForScreen("ProductDetailsFragment");
            var screen = TestApp.CurrentScreen().RequireView();
            // The to-cart button is bound last of the blocks.
            Assert.True(TestApp.WaitFor(() => screen.FindViewById<Button>(Resource.Id.toCartButton).Text == "В корзину"));
            Assert.Equal("Яблоко зелёное", screen.FindViewById<TextView>(Resource.Id.productTitle).Text);
            // Only part of the price is checked, as the text also holds the price's formatting.
            Assert.Contains("119", screen.FindViewById<TextView>(Resource.Id.productPrice).Text);
            // The old price comes with the details the server sent, maybe after the list's product shows.
            Assert.True(TestApp.WaitFor(() => screen.FindViewById<TextView>(Resource.Id.productOldPrice).Text?.Contains("149") == true));
            // The description and the brand come from the details the server sent, not from the
            // product list.
            Assert.Equal("Яблоко зелёное: описание товара", screen.FindViewById<TextView>(Resource.Id.labelDescription).Text);
            Assert.Equal("Сад у дома", screen.FindViewById<TextView>(Resource.Id.tvBrand).Text);
            LeaveToHome();
        }
    }
}
