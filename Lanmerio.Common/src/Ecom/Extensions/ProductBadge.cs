namespace Lanmerio.Common.Ecom.Extensions
{
    /// <summary>
    /// The badges a product cell can show.
    /// </summary>
    public enum ProductBadge
    {
        Discount,
        CurrentByLoyaltyProgramSale,
        Cashback,
        DelayedCashback,
        NewProduct,
        Stamps,
        NPlusOne
    }
}
