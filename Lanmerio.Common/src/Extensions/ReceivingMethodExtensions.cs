using Lanmerio.Common.Ecom.AddressStoreSelection;

namespace Lanmerio.Common.Extensions
{
    /// <summary>
    /// Maps a receiving method onto the two kinds of fulfilment: delivered to the customer or
    /// collected.
    /// </summary>
    public static class ReceivingMethodExtensions
    {
        /// <summary>
        /// Возвращает признак того, является ли данный способ получения заказа одним из зарезервированных под доставку
        /// </summary>
        /// <param name="receivingMethod">Способ получения товара/заказа</param>
        /// <returns>Признак того, является ли данный способ получения заказа одним из зарезервированных под доставку</returns>
        public static bool IsDelivery(this ReceivingMethod receivingMethod) => receivingMethod == ReceivingMethod.Delivery
                                                                               || receivingMethod == ReceivingMethod.ExpressDelivery;
    }
}
