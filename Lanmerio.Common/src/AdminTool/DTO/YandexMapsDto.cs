/*
 * Holds the map API key read from the JSON apiKey field.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.AdminTool.DTO
{
    public class YandexMapsDto
    {
        [JsonProperty("apiKey")]
        public string ApiKey { get; set; }
    }
}
