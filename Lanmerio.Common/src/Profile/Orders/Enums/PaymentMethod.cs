namespace Lanmerio.Common.Profile.Orders.Enums
{
    /// <summary>
    /// The server's payment method ids: 1 online, 2 on receipt.
    /// </summary>
    public enum PaymentMethod
    {
        Online = 1,
        Offline = 2
    }
}
