/*
 * One cart line, with a required offer id and a required quantity held as a double so fractional
 * amounts fit.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
     public class Offer
     {
          [JsonProperty("offerId", Required = Required.Always)]
          public long OfferId { get; set; }

          [JsonProperty("qty", Required = Required.Always)]
          public double Qty { get; set; }
     }
}
