/*
 * Pairs an order line's product with its image link, built once in the constructor; a null link
 * becomes an empty string, so ImagePath is never null.
 */
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Profile.Orders.Models;

namespace Lanmerio.Common.Profile.Orders
{
    /// <summary>
    /// A product picture in an order's carousel.
    /// </summary>
    public class OrderItemProductItemViewModel
    {
        public OrderItemProductItemViewModel(ProductModel product, IEcomImageLinkProvider ecomImageLinkProvider)
        {
            Product = product;
            ImagePath = ecomImageLinkProvider.BuildLink(product.ImageId) ?? string.Empty;
        }

        public ProductModel Product { get; }

        public string ImagePath { get; }
    }
}
