/*
 * Holds the apiKey and partnerId strings from JSON. Either is null when its key is absent.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.AdminTool.DTO
{
    public class RocketRetailDto
    {
        [JsonProperty("apiKey")]
        public string? ApiKey { get; set; }
        
        [JsonProperty("partnerId")]
        public string? PartnerId { get; set; }
    }
}
