/*
 * Describes the sort options offered to the client and the choice sent back: each
 * ProductSortTypeDto pairs a serial and display name with a field and direction, and
 * ProductSortSelectionDto carries a field and direction under order_field and order_direction.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.DTO
{
    public class ProductSortTypesDto
    {
        /// <summary>
        /// Items is a public field rather than a property; Json.NET serializes it the same way.
        /// </summary>
        [JsonProperty("items")] public List<ProductSortTypeDto> Items;
    }

    public class ProductSortSelectionDto
    {
        [JsonProperty("order_field")] public string Field { get; set; } = string.Empty;
        [JsonProperty("order_direction")] public string Direction { get; set; } = string.Empty;
    }

    public class ProductSortTypeDto
    {
        [JsonProperty("serial")] public int Serial { get; set; }
        [JsonProperty("name")] public string Name { get; set; } = string.Empty;
        [JsonProperty("field")] public string Field { get; set; } = string.Empty;
        [JsonProperty("direction")] public string Direction { get; set; } = string.Empty;
    }
}
