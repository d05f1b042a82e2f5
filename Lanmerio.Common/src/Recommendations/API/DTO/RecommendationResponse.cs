using System;
using Newtonsoft.Json;

namespace Lanmerio.Common.Recommendations.API.DTO
{
    /// <summary>
    /// Recommended product ids; CacheTime is how long the reply may be reused (the response's
    /// max-age when the server sends one).
    /// </summary>
    public class RecommendationResponse
    {
        [JsonProperty("recommendations")]
        public long[] Recommendations { get; set; }

        [JsonProperty("cacheTime")]
        public TimeSpan CacheTime { get; set; }
    }
}
