/*
 * Checkout outcome kinds, with PaymentCompleted as the only one.
 */
namespace Lanmerio.Common.Ecom.Cart.Enums
{
    public enum CheckoutSuccessType
    {
        PaymentCompleted
    }
}
