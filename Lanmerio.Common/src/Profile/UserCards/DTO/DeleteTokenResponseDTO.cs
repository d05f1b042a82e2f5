/*
 * Token removal response: the inherited code, message and token list, plus the reference number.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Profile.UserCards.DTO
{
    public class DeleteTokenResponseDto : TokenListResponseDto
    {
        [JsonProperty("refNumber")]
        public string RefNumber { get; set; }
    }
}
