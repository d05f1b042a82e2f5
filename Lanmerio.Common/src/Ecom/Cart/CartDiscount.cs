/*
 * Holds one discount from the cart summary: its amount, its percent and an end date kept as text.
 * Only the loyalty flag is fixed after construction.
 */
namespace Lanmerio.Common.Ecom.Cart
{
    public class CartDiscount
    {
        public CartDiscount(double value, int valueInPercent, string endDate, bool isLoyaltyProgramDiscount)
        {
            Value = value;
            ValueInPercent = valueInPercent;
            EndDate = endDate;
            IsLoyaltyProgramDiscount = isLoyaltyProgramDiscount;
        }

        public double Value { get; set; }

        public int ValueInPercent { get; set; }

        /// <summary>
        /// CartMapper passes an empty string here when the server sends no end date.
        /// </summary>
        public string EndDate { get; set; }

        public bool IsLoyaltyProgramDiscount { get; }
    }
}
