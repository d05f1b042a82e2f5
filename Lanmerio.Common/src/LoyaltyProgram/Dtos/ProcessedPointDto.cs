using Lanmerio.Common.Common;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Newtonsoft.Json;

namespace Lanmerio.Common.LoyaltyProgram.Dtos
{
    /// <summary>
    /// Points of one type that a product of a transaction brought or took.
    /// </summary>
    public class ProcessedPointDto
    {
        [JsonProperty("pointsType"), JsonConverter(typeof(EnumMemberJsonConverter<ExpirationPointType>))]
        public ExpirationPointType PointType { get; set; }

        [JsonProperty("points")]
        public decimal Points { get; set; }
    }
}
