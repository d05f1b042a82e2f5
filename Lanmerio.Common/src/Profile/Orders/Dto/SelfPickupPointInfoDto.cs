/*
 * Reads the self-pickup point: an optional position, a description and an image id kept as a
 * string.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Profile.Orders.Dto
{
    public class SelfPickupPointInfoDto
    {
        [JsonProperty("position")] public int? Position { get; set; }

        [JsonProperty("description")] public string Description { get; set; }

        [JsonProperty("image_id")] public string ImageId { get; set; }
    }
}
