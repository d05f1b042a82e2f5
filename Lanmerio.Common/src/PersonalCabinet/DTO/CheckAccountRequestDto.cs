/*
 * The body of the account check, filled by PersonalCabinetService.CheckAccount from an e-mail and
 * a password.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.PersonalCabinet.DTO
{
    public class CheckAccountRequestDto
    {
        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }
    }
}
