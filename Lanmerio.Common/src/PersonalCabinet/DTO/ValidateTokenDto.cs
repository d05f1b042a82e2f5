/*
 * The reply of the token validation call; its outcome is read from "validate".
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.PersonalCabinet.DTO
{
    public class ValidateTokenDto : BasePersonalCabinetResponseDto
    {
        [JsonProperty("validate")]
        public bool Validate { get; set; }
    }
}
