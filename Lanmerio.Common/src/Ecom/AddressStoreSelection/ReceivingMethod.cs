namespace Lanmerio.Common.Ecom.AddressStoreSelection
{
    /// <summary>
    /// How the order reaches the customer. The numbers are the server's method ids (1-4);
    /// Undefined is the unsaved default and RegionDefault means only a region is chosen.
    /// </summary>
    public enum ReceivingMethod
    {
        Undefined = 0,
        Delivery = 1,
        Pickup = 2,
        CarPickup = 3,
        ExpressDelivery = 4,
        RegionDefault = 5,
        ByParcelMachine = 6,
        ByCar = CarPickup
    }
}
