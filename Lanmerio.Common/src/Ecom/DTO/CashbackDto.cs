/*
 * Cashback terms of a product; every field is nullable, and limit_type is read into the LimitType
 * enum of the product models.
 */
using Lanmerio.Common.Ecom.ProducModels;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
     public class CashbackDto
     {
          [JsonProperty("percent")] public int? Percent { get; set; }

          [JsonProperty("point")] public int? Point { get; set; }

          [JsonProperty("limit")] public double? Limit { get; set; }

          [JsonProperty("limit_type")] public LimitType? LimitType { get; set; }

          [JsonProperty("is_delayed")] public bool? IsDelayed { get; set; }
     }
}
