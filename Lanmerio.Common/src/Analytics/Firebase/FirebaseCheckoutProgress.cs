/*
 * Checkout steps for Firebase; the member name is sent as checkout_step.
 */
namespace Lanmerio.Common.Analytics.Firebase
{
    public enum FirebaseCheckoutProgress
    {
        CheckoutPay
    }
}
