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
            Assert.Equal(new[] { "Фрукты и овощи", "Фрукты", "Овощи", "Молочные продукты", "Хлеб" }, Texts(categories, Resource.Id.title));

            Tap(categories, Resource.Id.title, "Фрукты");
            WaitForScreen("ProductsFragment");
            var products = List(Resource.Id.productsRecyclerView);
            Assert.True(TestApp.WaitFor(() => products.Holders.Count == 5));
            Assert.Equal(new[] { "Яблоко красное", "Яблоко зелёное", "Бананы", "Груша сочная", "Апельсины" },
                Texts(products, Resource.Id.TitleLabel));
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
            Assert.Contains("119", screen.FindViewById<TextView>(Resource.Id.productPrice).Text);
            Assert.Equal("Яблоко зелёное: описание товара", screen.FindViewById<TextView>(Resource.Id.labelDescription).Text);
            Assert.Equal("Сад у дома", screen.FindViewById<TextView>(Resource.Id.tvBrand).Text);
            LeaveToHome();
        }
    }
}
