/*
 * Chooses which set of products a product list loads.
 */
namespace Lanmerio.Common.Ecom.Products
{
    public enum ProductsToLoad
    {
        ByCategory,
        ByPromoOnly,
        ByCashbackAvailable
    }
}
