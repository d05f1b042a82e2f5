/*
 * Request body for creating a card token. No field is required, so unset properties serialize as
 * null under Newtonsoft's default settings.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Profile.UserCards.DTO
{
    public class CreateTokenRequestDto
    {
        [JsonProperty("refNumber")]
        public string RefNumber { get; set; }

        [JsonProperty("signed_date_time")]
        public string SignedDateTime { get; set; }

        [JsonProperty("thansactionType")]
        public string TransactionType { get; set; }

        [JsonProperty("callbackUrl")]
        public string CallbackUrl { get; set; }
    }
}
