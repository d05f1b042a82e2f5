/*
 * Payload for RecommendationBlockViewed: the block's id and a list of product ids that starts
 * empty.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.Recommendations.API.Requests
{
    public class RecomBlockViewedRequest : TrackingRequest
    {
        [JsonProperty("blockId")]
        public string BlockId { get; set; }

        [JsonProperty("productIds")]
        public List<long> ProductIds { get; set; } = new List<long>();
    }
}
