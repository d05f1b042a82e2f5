using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.Reviews
{
    /// <summary>
    /// A review of a product for the shop's own review service; images are the ids UploadImages
    /// returned.
    /// </summary>
    public class ReviewCreateRequestDto
    {
        [JsonProperty("gimaId")]
        public int GimaId { get; set; }

        [JsonProperty("channel")]
        public string Channel { get; set; }

        [JsonProperty("rate")]
        public int Rate { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("pros")]
        public string Pros { get; set; }

        [JsonProperty("cons")]
        public string Cons { get; set; }

        [JsonProperty("images")]
        public List<string> Images { get; set; } = new List<string>();
    }
}
