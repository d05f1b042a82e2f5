using Newtonsoft.Json;

namespace Lanmerio.Common.Recommendations.API.Requests
{
    /// <summary>
    /// The category as the slash-joined names of its path, e.g. "Milk/Dairy".
    /// </summary>
    public class CategoryViewByPathTrackingRequest : TrackingRequest
    {
        [JsonProperty("categoryPath")]
        public string CategoryPath { get; set; }
    }
}
