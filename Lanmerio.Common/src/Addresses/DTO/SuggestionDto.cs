/*
 * One suggestion: a short address line, a full address line and the structured address found under
 * "data".
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Addresses.DTO
{
    public class SuggestionDto
    {
        [JsonProperty("value")]
        public string AddressLine { get; set; }

        [JsonProperty("unrestricted_value")]
        public string AddressFullLine { get; set; }

        [JsonProperty("data")]
        public AddressDto Address { get; set; }
    }
}
