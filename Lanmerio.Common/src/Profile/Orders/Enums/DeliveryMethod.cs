namespace Lanmerio.Common.Profile.Orders.Enums
{
    /// <summary>
    /// How an order reaches the customer: pickup in store, pickup by car, delivery, express
    /// delivery.
    /// </summary>
    public enum DeliveryMethod
    {
        BySelf,
        Drive,
        Delivery,
        ExpressDelivery
    }
}
