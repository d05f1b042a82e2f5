/*
 * Describes product availability: an optional quantity and store id, a not-available flag that is
 * false when absent, an optional starting price, and the shops that carry the item.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.DTO
{
    public class StockDto
    {
        [JsonProperty("qty")] public double? Qty { get; set; }

        [JsonProperty("storeId")] public int? StoreId { get; set; }

        [JsonProperty("not_available")] public bool NotAvailable { get; set; }

        /// <summary>
        /// Цена, начиная с которой доступна покупка данного продукта
        /// </summary>
        [JsonProperty("price_from")] public double? PriceFrom { get; set; }

        [JsonProperty("shops")] public List<AvailableShopsDto> Shops { get; set; }
    }

}
