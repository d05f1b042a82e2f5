/*
 * Discount as read from JSON; EndDate stays a string here, and IsLoyaltyProgramDiscount reads as
 * false when the key is missing.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
     public class DiscountDto
     {
          [JsonProperty("value")] public double? Value { get; set; }

          [JsonProperty("valueInPercent")] public int? ValueInPercent { get; set; }

          [JsonProperty("endDate")] public string EndDate { get; set; }

          [JsonProperty("isLoyaltyProgramDiscount")] public bool IsLoyaltyProgramDiscount { get; set; }
     }
}
