using Newtonsoft.Json;

namespace Lanmerio.Common.Profile.Orders.Dto
{
    public class CancellationReasonDto
    {
        [JsonProperty("id")] public int Id { get; set; }

        [JsonProperty("reason")] public string Reason { get; set; }

        /// <summary>
        /// The customer must describe this reason in a comment.
        /// </summary>
        [JsonProperty("is_commentary_obligatory")] public bool IsCommentaryObligatory { get; set; }
    }
}
