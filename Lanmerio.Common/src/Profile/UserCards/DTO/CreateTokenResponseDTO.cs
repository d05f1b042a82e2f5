/*
 * Token creation response: it inherits code, message and the optional token list, and adds the
 * reference number, external transaction id and token URL.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Profile.UserCards.DTO
{
    public class CreateTokenResponseDto : TokenListResponseDto
    {
        [JsonProperty("refNumber")]
        public string RefNumber { get; set; }

        [JsonProperty("extTxnId")]
        public string ExtTxnId { get; set; }

        [JsonProperty("tokenUrl")]
        public string TokenUrl { get; set; }
    }
}
