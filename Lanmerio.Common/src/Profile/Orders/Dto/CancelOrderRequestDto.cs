/*
 * Serializes a reason id and a comment under the keys reason_id and commentary.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Profile.Orders.Dto
{
    public class CancelOrderRequestDto
    {
        [JsonProperty("reason_id")] public int ReasonId { get; set; }

        [JsonProperty("commentary")] public string Commentary { get; set; }
    }
}
