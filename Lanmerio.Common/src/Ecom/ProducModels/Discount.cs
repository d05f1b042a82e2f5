/*
 * Immutable discount model. Unlike DiscountDto, every value is required and non-null, so whoever
 * builds it must supply defaults for missing values and a parsed end date.
 */
using System;

namespace Lanmerio.Common.Ecom.ProducModels
{
    public class Discount
    {
        public Discount(float value, int valueInPercent, DateTime endDate, bool isLoyaltyProgramDiscount)
        {
            Value = value;
            ValueInPercent = valueInPercent;
            EndDate = endDate;
            IsLoyaltyProgramDiscount = isLoyaltyProgramDiscount;
        }

        public float Value { get; }

        public int ValueInPercent { get; }

        public DateTime EndDate { get; }

        public bool IsLoyaltyProgramDiscount { get; }
    }
}
