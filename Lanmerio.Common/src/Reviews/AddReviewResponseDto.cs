using Newtonsoft.Json;

namespace Lanmerio.Common.Reviews
{
    /// <summary>
    /// Reply of both review services to a new review.
    /// </summary>
    public class AddReviewResponseDto
    {
        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
