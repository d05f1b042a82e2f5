using Newtonsoft.Json;

namespace Lanmerio.Common.PersonalCabinet.DTO
{
    /// <summary>
    /// The error code and message every account service reply may carry; Error is 0 on success.
    /// </summary>
    public class BasePersonalCabinetResponseDto
    {
        [JsonProperty("error")]
        public int Error { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
