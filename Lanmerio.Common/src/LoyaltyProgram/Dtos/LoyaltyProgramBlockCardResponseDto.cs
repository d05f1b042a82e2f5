/*
 * JSON answer of the block-and-reissue call, where Error is a numeric code with 0 meaning success,
 * and Message is its text.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.LoyaltyProgram.Dtos
{
    public class LoyaltyProgramBlockCardResponseDto
    {
        [JsonProperty("error")]
        public int Error { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
