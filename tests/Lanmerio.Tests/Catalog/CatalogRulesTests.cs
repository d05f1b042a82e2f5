using System.Collections.Generic;
using System.Linq;
using DryIoc;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.Products;
using Xunit;

namespace Lanmerio.Tests.Catalog
{
    /// <summary>
    /// The catalogue's lists as the app asks the server for them: a page at an offset, in the
    /// order asked, narrowed by the chosen filters, with the filters' options counted.
    /// </summary>
    public class CatalogRulesTests
    {
        [Fact]
        public void ProductLists_ArePagedSortedAndFilteredByTheServer()
        {
            TestApp.StartMain();
            var products = TestApp.Container.Resolve<IProductsManager>();
            var byPriceDown = new ProductSortType { Field = "price", Direction = "desc" };

            var first = products.GetProductsByCategoryAsync("fruits", 0, byPriceDown, true, (List<string>)null, 2).Result.Value;
            var second = products.GetProductsByCategoryAsync("fruits", 2, byPriceDown, true, (List<string>)null, 2).Result.Value;
            Assert.Equal(5, first.TotalCount);
            Assert.Equal(new[] { "Груша сочная", "Апельсины" }, first.Items.Select(p => p.Title));
            Assert.Equal(new[] { "Яблоко красное", "Яблоко зелёное" }, second.Items.Select(p => p.Title));

            // A parent category lists its subcategories' products; the filters narrow it.
            var chosen = new Dictionary<string, object> { ["brand"] = new[] { "luga" }, ["sale"] = true };
            var filtered = products.GetProductsByCategoryAsync("fruits-vegetables", 0, new ProductSortType(), true, chosen, 25).Result.Value;
            Assert.Empty(filtered.Items);
            chosen.Remove("sale");
            filtered = products.GetProductsByCategoryAsync("fruits-vegetables", 0, new ProductSortType(), true, chosen, 25).Result.Value;
            Assert.Equal(new[] { "Бананы", "Груша сочная", "Томаты розовые" }, filtered.Items.Select(p => p.Title));

            // The filter options count what each would leave beside the other chosen filters.
            var filters = products.GetFiltersAsync("fruits", new FilterRequestDto(new Dictionary<string, object> { ["sale"] = true })).Result.Value;
            var brands = filters.Filters.Single(f => f.Code == "brand");
            Assert.Equal(new[] { ("sad", 2), ("luga", 0) }, brands.Items.Select(i => (i.Code, i.Counter)).OrderByDescending(i => i.Counter));
            Assert.Equal(2, filters.ProductCounter);

            // An unknown category is the server's "not found", which the list shows as its error.
            Assert.True(products.GetProductsByCategoryAsync("no-such", 0, new ProductSortType(), true, (List<string>)null, 25).Result.IsFailure);
        }
    }
}
