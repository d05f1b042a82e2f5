using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.LoyaltyProgram.Dtos
{
    /// <summary>
    /// The user's social status and the loyalty segments the user belongs to.
    /// </summary>
    public class LoyaltyProgramSocialStatusResponseDto
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("value")]
        public bool Value { get; set; }

        [JsonProperty("segments")]
        public List<LoyaltyProgramSegmentDto> Segments { get; set; }
    }

    public class LoyaltyProgramSegmentDto
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("id")]
        public int Id { get; set; }
    }
}
