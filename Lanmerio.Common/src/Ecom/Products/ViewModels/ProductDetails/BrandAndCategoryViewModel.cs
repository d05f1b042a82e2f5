/*
 * The brand and category titles are derived once from the product, falling back from structured
 * values to plain names and then to empty strings. The navigation commands get parameters fixed at
 * construction.
 */
using System.Linq;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.ProducModels;

namespace Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails
{
    /// <summary>
    /// The brand and category rows of the product card; each opens the product list it names.
    /// </summary>
    public class BrandAndCategoryViewModel : BaseItemViewModel
    {
        public BrandAndCategoryViewModel(Product product)
        {
            // The last of the product's category codes is the one named and opened; null or empty
            // codes give null.
            var category = product.CategoryCodes?.LastOrDefault();
            BrandTitle = product.Brand?.Name ?? product.BrandName ?? string.Empty;
            SubcategoryTitle = category?.Name ?? product.CategoryName ?? string.Empty;
            NavigateToProductsByBrandCommand = new UICommand<ProductsViewModel.Parameter>(
                new ProductsViewModel.Parameter(BrandTitle, null, ProductsToLoad.ByCategory, product.Brand?.Code));
            NavigateToProductsByCategoryCommand = new UICommand<ProductsViewModel.Parameter>(
                new ProductsViewModel.Parameter(SubcategoryTitle, category?.Code, ProductsToLoad.ByCategory));
        }

        public string BrandName => "Бренд";

        public string BrandTitle { get; }

        public string Subcategory => "Категория";

        public string SubcategoryTitle { get; }

        /// <summary>
        /// An empty title, the last fallback above, hides its row.
        /// </summary>
        public bool IsBrandVisible => !string.IsNullOrEmpty(BrandTitle);

        public bool IsSubcategoryVisible => !string.IsNullOrEmpty(SubcategoryTitle);

        public UICommand<ProductsViewModel.Parameter> NavigateToProductsByBrandCommand { get; }

        public UICommand<ProductsViewModel.Parameter> NavigateToProductsByCategoryCommand { get; }
    }
}
