namespace Lanmerio.Common.InfoPages
{
    /// <summary>
    /// The profile section an info page is listed in; read from "position" by member name.
    /// </summary>
    public enum InfoPagePosition
    {
        Documents,
        PaymentDelivery,
        RefundExchange
    }
}
