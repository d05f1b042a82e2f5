using Lanmerio.Common.Common;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Newtonsoft.Json;

namespace Lanmerio.Common.LoyaltyProgram.Dtos.Balance
{
    /// <summary>
    /// Points of one type added (positive) or removed (negative) by an operation.
    /// </summary>
    public class PointsBalanceDto
    {
        [JsonProperty("pointsType"), JsonConverter(typeof(EnumMemberJsonConverter<ExpirationPointType>))]
        public ExpirationPointType PointType { get; set; }

        [JsonProperty("points")]
        public decimal Points { get; set; }
    }
}
