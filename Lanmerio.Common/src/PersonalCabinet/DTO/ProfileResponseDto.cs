/*
 * The profile reply of the read and update calls, nested under the "profile" key.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.PersonalCabinet.DTO
{
    public class ProfileResponseDto : BasePersonalCabinetResponseDto
    {
        [JsonProperty("profile")]
        public ProfileDto Profile { get; set; }
    }
}
