/*
 * JSON shape for points that were earned but are not yet usable: a wrapper list whose entries each
 * name the points type, the customer and the transaction that produced them.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.LoyaltyProgram.Dtos
{
    /// <summary>
    /// Points earned but not yet active; Points come in hundredths.
    /// </summary>
    public class LoyaltyDelayedPointsDTO
    {
        [JsonProperty("delayedPoints")]
        public List<LoyaltyDelayedPointDTO> DelayedPoints { get; set; }
    }

    public class LoyaltyDelayedPointDTO
    {
        [JsonProperty("points")]
        public decimal Points { get; set; }

        [JsonProperty("pointsType")]
        public string PointsType { get; set; }

        [JsonProperty("pointsTypeName")]
        public string PointsTypeName { get; set; }

        [JsonProperty("customerId")]
        public long CustomerId { get; set; }

        /// <summary>
        /// BookDate may be null, but TransactionDate is not nullable and falls back to DateTime's
        /// default value when the field is absent.
        /// </summary>
        [JsonProperty("bookDate")]
        public DateTime? BookDate { get; set; }

        [JsonProperty("transactionDate")]
        public DateTime TransactionDate { get; set; }

        [JsonProperty("transactionId")]
        public long TransactionId { get; set; }

        [JsonProperty("transactionNumber")]
        public string TransactionNumber { get; set; }
    }
}
