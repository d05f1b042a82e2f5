/*
 * Promotion details in which the value is nullable and the start and end dates stay raw strings,
 * left for consumers to parse.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
     public class PlusOnePromotionDto
     {
          [JsonProperty("value")]
          public int? Value { get; set; }

          [JsonProperty("date_start")]
          public string DateStart { get; set; }

          [JsonProperty("date_end")]
          public string DateEnd { get; set; }
     }
}
