/*
 * JSON shape of the details of one loyalty transaction: its type name, date and total, the points
 * balances, any delayed points with their booking date, and the product lines.
 */
using System;
using System.Collections.Generic;
using Lanmerio.Common.LoyaltyProgram.Dtos.Balance;
using Newtonsoft.Json;

namespace Lanmerio.Common.LoyaltyProgram.Dtos
{
    public class TransactionDetailsDto
    {
        [JsonProperty("typeName")]
        public string TypeName { get; set; }

        /// <summary>
        /// Date is not nullable, so a missing field leaves DateTime's default value.
        /// </summary>
        [JsonProperty("date")]
        public DateTime Date { get; set; }

        [JsonProperty("totalValue")]
        public double? TotalValue { get; set; }

        [JsonProperty("pointsBalances")]
        public List<PointsBalanceDto> PointsBalances { get; set; }

        [JsonProperty("delayedPoints")]
        public decimal? DelayedPoints { get; set; }

        [JsonProperty("delayedPointsBookDate")]
        public DateTime? DelayedPointsBookDate { get; set; }

        [JsonProperty("products")]
        public List<ProductDto> Products { get; set; }
    }
}
