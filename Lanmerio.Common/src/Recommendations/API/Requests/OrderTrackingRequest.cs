/*
 * Order event payload for ITrackingApiService.Order: the order id and one line per product, each
 * with quantity and price. Items starts as an empty list, so lines can be added without creating
 * it first.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.Recommendations.API.Requests
{
    public class OrderTrackingRequest : TrackingRequest
    {
        [JsonProperty("orderId")]
        public string OrderId { get; set; }

        [JsonProperty("items")]
        public List<OrderTrackingItem> Items { get; set; } = new List<OrderTrackingItem>();
    }

    public class OrderTrackingItem
    {
        [JsonProperty("productId")]
        public long ProductId { get; set; }

        [JsonProperty("qnt")]
        public double Quantity { get; set; }

        [JsonProperty("price")]
        public double Price { get; set; }
    }
}
