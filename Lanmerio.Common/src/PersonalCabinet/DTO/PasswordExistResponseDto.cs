/*
 * The password-exists reply with one flag; ChangePassword also declares this reply.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.PersonalCabinet.DTO
{
    public class PasswordExistResponseDto : BasePersonalCabinetResponseDto
    {
        [JsonProperty("exists")]
        public bool Exists { get; set; }
    }
}
