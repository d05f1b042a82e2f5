/*
 * Request body carrying an access token and a source label under camel-case JSON names.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.LoyaltyProgram.Dtos
{
    public class LoyaltyProgramCommonRequestDto
    {
        [JsonProperty("accessToken")]
        public string AccessToken { get; set; }

        [JsonProperty("source")]
        public string Source { get; set; }
    }
}
