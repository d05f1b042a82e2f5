/*
 * An amount with its currency, both required in JSON. The subclass adds an optional items_count
 * that stays 0 when absent.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
     public class Money
     {
          [JsonProperty("value", Required = Required.Always)]
          public decimal Value { get; set; }

          [JsonProperty("currency", Required = Required.Always)]
          public string Currency { get; set; }
     }

     public class MoneyWithQuantity : Money
     {
          [JsonProperty("items_count")]
          public int Quntity { get; set; }
     }
}
