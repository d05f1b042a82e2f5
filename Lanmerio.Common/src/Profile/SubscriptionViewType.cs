/*
 * Names the two ways a subscription view can be shown: default or e-receipt.
 */
namespace Lanmerio.Common.Profile
{
    public enum SubscriptionViewType {
        Default, EReceipt
    }
}
