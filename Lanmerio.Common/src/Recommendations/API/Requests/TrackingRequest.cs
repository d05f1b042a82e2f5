using System;
using Newtonsoft.Json;

namespace Lanmerio.Common.Recommendations.API.Requests
{
    /// <summary>
    /// What every tracking event carries: the device session, the store and the time.
    /// </summary>
    public abstract class TrackingRequest
    {
        [JsonProperty("sessionId")]
        public string SessionId { get; set; }

        [JsonProperty("stockId")]
        public string StockId { get; set; }

        [JsonProperty("timestamp")]
        public DateTime Timestamp { get; set; }
    }
}
