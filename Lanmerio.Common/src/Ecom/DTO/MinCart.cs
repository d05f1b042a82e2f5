/*
 * Cart summary as JSON, with the offers and their quantities plus the total item count and sum.
 * Required.Always makes Json.NET reject a payload that lacks any of these or holds null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.DTO
{
     public class MinCart
     {
          [JsonProperty("offers", Required = Required.Always)]
          public List<Offer> Offers { get; set; }

          [JsonProperty("totalCount", Required = Required.Always)]
          public int TotalCount { get; set; }

          [JsonProperty("totalSum", Required = Required.Always)]
          public double TotalSum { get; set; }
     }
}
