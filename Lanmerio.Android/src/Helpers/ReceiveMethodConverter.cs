using Lanmerio.Common.Ecom.AddressStoreSelection;

namespace Lanmerio.Android.Helpers
{
    public static class ReceiveMethodConverter
    {
        /// <summary>
        /// The icon of a receiving method: delivery (express too), pickup at a store (the region's
        /// default too), pickup by car, a parcel machine.
        /// </summary>
        public static int FromReceiveMethodToIcon(this ReceivingMethod method) => method switch
        {
            ReceivingMethod.Delivery or ReceivingMethod.ExpressDelivery => Resource.Drawable.ic_receive_method_delivery,
            ReceivingMethod.CarPickup => Resource.Drawable.ic_receive_method_car,
            ReceivingMethod.ByParcelMachine => Resource.Drawable.ic_receive_method_parcel_machine,
            _ => Resource.Drawable.ic_receive_method_pickup
        };
    }
}
