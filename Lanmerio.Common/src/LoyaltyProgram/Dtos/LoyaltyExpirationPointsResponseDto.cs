/*
 * Deserialized expiry entry from the loyalty server.
 */
using System;
using Lanmerio.Common.Common;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Newtonsoft.Json;

namespace Lanmerio.Common.LoyaltyProgram.Dtos
{
    /// <summary>
    /// Points of one type that expire on ExpirationDate.
    /// </summary>
    public class LoyaltyExpirationPointsResponseDto
    {
        [JsonProperty("points")]
        public decimal Points { get; set; }

        [JsonProperty("expirationDate")]
        public DateTime ExpirationDate { get; set; }

        /// <summary>
        /// The points type string is read into ExpirationPointType through EnumMemberJsonConverter
        /// rather than kept as text.
        /// </summary>
        [JsonProperty("pointsType"), JsonConverter(typeof(EnumMemberJsonConverter<ExpirationPointType>))]
        public ExpirationPointType PointType { get; set; }
    }
}
