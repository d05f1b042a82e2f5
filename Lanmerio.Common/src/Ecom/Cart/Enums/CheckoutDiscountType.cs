/*
 * Two kinds of checkout discount: Order and Product.
 */
namespace Lanmerio.Common.Ecom.Cart.Enums
{
    public enum CheckoutDiscountType
    {
        Order,
        Product
    }
}
