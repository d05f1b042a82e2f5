/*
 * The body posted to the feedback endpoint, with snake_case JSON names. The category goes out as
 * its numeric id, and each attachment as an object holding only its id.
 */
using Lanmerio.Common.Feedback.DTO;
using Newtonsoft.Json;

namespace Lanmerio.Common.Feedback
{
    /// <summary>
    /// A feedback submission; attachments are the ids the upload returned.
    /// </summary>
    public class FeedbackMessage
    {
        /// <summary>
        /// No checks are made: an empty email or text and a null attachments array are stored as
        /// given.
        /// </summary>
        public FeedbackMessage(FeedbackCity city, string email, string fullName, int categoryId, string text, bool urgent, FeedbackAttachment[] attachments)
        {
            City = city;
            Email = email;
            FullName = fullName;
            CategoryId = categoryId;
            Text = text;
            Urgent = urgent;
            Attachments = attachments;
        }

        [JsonProperty("city")]
        public FeedbackCity City { get; }

        [JsonProperty("email")]
        public string Email { get; }

        [JsonProperty("full_name")]
        public string FullName { get; }

        [JsonProperty("category")]
        public int CategoryId { get; }

        [JsonProperty("text")]
        public string Text { get; }

        [JsonProperty("urgent")]
        public bool Urgent { get; }

        [JsonProperty("attachments")]
        public FeedbackAttachment[] Attachments { get; }
    }
}
