/*
 * Refers to an uploaded file by its id in the feedback JSON.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Feedback
{
    public class FeedbackAttachment
    {
        public FeedbackAttachment(int id) => Id = id;

        [JsonProperty("id")]
        public int Id { get; }
    }
}
