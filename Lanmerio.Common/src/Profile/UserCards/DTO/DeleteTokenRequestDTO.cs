/*
 * Token removal request; TokenId is a string, while CardDto.Id is an int.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Profile.UserCards.DTO
{
    public class DeleteTokenRequestDto
    {
        [JsonProperty("refNumber")]
        public string RefNumber { get; set; }

        [JsonProperty("tokenId")]
        public string TokenId { get; set; }
    }
}
