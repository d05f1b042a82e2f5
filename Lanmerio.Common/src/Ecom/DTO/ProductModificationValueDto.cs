/*
 * Holds one allowed value of a product modification with its description, image strings and a
 * preview image id kept as a string. Image has no initializer, so it stays null when the key is
 * absent.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.DTO
{
    public class ProductModificationValueDto
    {
        [JsonProperty("value")] public string Value { get; set; } = string.Empty;
        [JsonProperty("description")] public string Description { get; set; } = string.Empty;
        [JsonProperty("image")] public List<string> Image { get; set; }
        [JsonProperty("previewImageId")] public string PreviewImageId { get; set; } = string.Empty;
    }
}
