using Newtonsoft.Json;

namespace Lanmerio.Common.PersonalCabinet.DTO
{
    /// <summary>
    /// Result is the phone status code (see PhoneStatus).
    /// </summary>
    public class CheckPhoneDto : BasePersonalCabinetResponseDto
    {
        [JsonProperty("result")]
        public int Result { get; set; }
    }
}
