namespace Lanmerio.Common.Ecom.Cart.Enums
{
    /// <summary>
    /// What a promo code gives: a discount or a gift (PromocodeDto.DiscountId / GiftId).
    /// </summary>
    public enum PromocodeType
    {
        Discount,
        Gift
    }
}
