/*
 * Newtonsoft.Json shapes for the card balance answer: the response holds a Balance wrapper, whose
 * Balances list carries one entry per points type.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.LoyaltyProgram.Dtos.Balance
{
    /// <summary>
    /// The card's number, status and balances by point type ("AUCH_PT", "EXTRA_PT", "STAMP_PT").
    /// </summary>
    public class LoyaltyProgramBalanceResponseDto
    {
        [JsonProperty("identifierNumber")]
        public string IdentifierNumber { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("balance")]
        public LoyaltyBalanceDto Balance { get; set; }
    }

    public class LoyaltyBalanceDto
    {
        [JsonProperty("balances")]
        public List<LoyaltyBalanceItemDto> Balances { get; set; }
    }

    public class LoyaltyBalanceItemDto
    {
        [JsonProperty("pointsType")]
        public string PointsType { get; set; }

        /// <summary>
        /// Deserialized as decimal, so a fractional amount in the JSON keeps its digits.
        /// </summary>
        [JsonProperty("points")]
        public decimal Points { get; set; }
    }
}
