/*
 * Promo code states, where Inactive has the underlying value 0 and Active has 1.
 */
namespace Lanmerio.Common.Ecom.Cart.Enums
{
    public enum PromocodeStatus
    {
        Inactive,
        Active
    }
}
