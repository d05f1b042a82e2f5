using System.Collections.Generic;
using Lanmerio.Common.Ecom.DTO;
using Newtonsoft.Json;

namespace Lanmerio.Common.Profile.Orders.Dto
{
    /// <summary>
    /// An ordered product. QtyInit and PriceInit are what was ordered, Qty and Price what was
    /// collected; SourceItemId and DestItemId link a replaced item and its replacement.
    /// </summary>
    public class OrderProductDto
    {
        [JsonProperty("item_id")] public int? ItemId { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("image")] public long? Image { get; set; }
        [JsonProperty("price")] public decimal? Price { get; set; }
        [JsonProperty("price_init")] public decimal? PriceInit { get; set; }
        [JsonProperty("qty")] public double? Qty { get; set; }
        [JsonProperty("qty_init")] public double? QtyInit { get; set; }
        [JsonProperty("weight")] public double? Weight { get; set; }
        [JsonProperty("product_type_is_per_kilo")] public bool? ProductTypeIsPerKilo { get; set; }
        [JsonProperty("source_item_id")] public int? SourceItemId { get; set; }
        [JsonProperty("dest_item_id")] public int? DestItemId { get; set; }
        [JsonProperty("selectedModifications")] public List<SelectedModificationDto> SelectedModifications { get; set; }
        [JsonProperty("modifications")] public List<ProductModificationDto> Modifications { get; set; } = new List<ProductModificationDto>();
    }
}
