using Newtonsoft.Json;

namespace Lanmerio.Common.LoyaltyProgram.Dtos
{
    /// <summary>
    /// Error is 0 on success; 302 with a Message names a rejected transfer.
    /// </summary>
    public class PointsTransferResponseDto
    {
        [JsonProperty("error")]
        public int Error { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
