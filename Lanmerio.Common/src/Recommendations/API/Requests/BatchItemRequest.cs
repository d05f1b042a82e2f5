using Newtonsoft.Json;

namespace Lanmerio.Common.Recommendations.API.Requests
{
    /// <summary>
    /// One event of a batch upload: its kind ("view", "cart", …) and the event itself.
    /// </summary>
    public class BatchItemRequest
    {
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("event")]
        public TrackingRequest Event { get; set; }
    }
}
