using System.Linq;
using Android.App;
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
            AndroidHost.PressBack();
        }
    }
}
