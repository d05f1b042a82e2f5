/*
 * The request ViewCategory takes: the viewed category's id, written as "categoryId".
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Recommendations.API.Requests
{
    public class CategoryViewTrackingRequest : TrackingRequest
    {
        [JsonProperty("categoryId")]
        public string CategoryId { get; set; }
    }
}
