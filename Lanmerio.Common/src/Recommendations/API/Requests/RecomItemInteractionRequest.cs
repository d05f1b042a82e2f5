using Newtonsoft.Json;

namespace Lanmerio.Common.Recommendations.API.Requests
{
    /// <summary>
    /// A tap on, or an add to cart of, a product shown in a recommendation block.
    /// </summary>
    public class RecomItemInteractionRequest : TrackingRequest
    {
        [JsonProperty("blockId")]
        public string BlockId { get; set; }

        [JsonProperty("productId")]
        public long ProductId { get; set; }
    }
}
