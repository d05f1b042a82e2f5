/*
 * Payload that ProductPostApiService posts for one product. The four attributed members fix their
 * JSON names exactly, whatever naming the serializer would apply. The rest carry name, prices,
 * availability, links, category paths, vendor and basket parameters. As reference types,
 * categoryPaths and basketParams stay null until they are set.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.Recommendations.API.Requests
{
    /// <summary>
    /// A product's feed record. The lower-case members are written under their own names.
    /// </summary>
    public class ProductPostRequest
    {
        [JsonProperty("sessionId")]
        public string SessionId { get; set; }

        [JsonProperty("timestamp")]
        public DateTime Timestamp { get; set; }

        [JsonProperty("productId")]
        public long ProductId { get; set; }

        [JsonProperty("stockId")]
        public string StockId { get; set; }

        public string name { get; set; }
        public double price { get; set; }
        public string pictureUrl { get; set; }
        public string url { get; set; }
        public bool isAvailable { get; set; }
        public string[] categoryPaths { get; set; }
        public string description { get; set; }
        public string vendor { get; set; }
        public double oldPrice { get; set; }
        public Dictionary<string, string> basketParams { get; set; }
    }
}
