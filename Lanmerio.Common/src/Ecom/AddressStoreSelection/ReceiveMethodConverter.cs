namespace Lanmerio.Common.Ecom.AddressStoreSelection
{
    public static class ReceiveMethodConverter
    {
        /// <summary>
        /// The receiving method's name as the cart shows it; a method without a name gives an empty string.
        /// </summary>
        public static string FromReceiveModeToString(ReceivingMethod method) => method switch
        {
            ReceivingMethod.Delivery => "Доставка",
            ReceivingMethod.ExpressDelivery => "Экспресс-доставка",
            ReceivingMethod.Pickup => "Самовывоз",
            ReceivingMethod.RegionDefault => "Самовывоз",
            ReceivingMethod.CarPickup => "Авто",
            _ => string.Empty
        };
    }
}
