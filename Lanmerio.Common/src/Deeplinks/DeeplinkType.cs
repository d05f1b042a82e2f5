namespace Lanmerio.Common.Deeplinks
{
    /// <summary>
    /// Where a deeplink leads; None is an unknown or empty link, which does nothing.
    /// </summary>
    public enum DeeplinkType
    {
        None,
        Category,
        Product,
        Authorization,
        Cart,
        Cashback,
        Catalog,
        InfoExchangeRefund,
        InfoPaymentDelivery,
        InfoFAQ,
        Profile,
        Selfscan,
        UserSubscriptions,
        Streams,
        GiftCards
    }
}
