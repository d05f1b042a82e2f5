/*
 * Holds a list of products together with an integer read from the key range.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.DTO
{
    public class ProductResultDto
    {
        [JsonProperty("items")] public List<ProductDto> Items { get; set; }
        [JsonProperty("range")] public int Range { get; set; }
    }
}
