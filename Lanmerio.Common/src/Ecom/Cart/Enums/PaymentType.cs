namespace Lanmerio.Common.Ecom.Cart.Enums
{
    /// <summary>
    /// Online and Offline are sent lowercased as the checkout payment method; Partial and Full
    /// are the points payment options.
    /// </summary>
    public enum PaymentType
    {
        NotDefined,
        Online,
        Offline,
        Partial,
        Full
    }
}
