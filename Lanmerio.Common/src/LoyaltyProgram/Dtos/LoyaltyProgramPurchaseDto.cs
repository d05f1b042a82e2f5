/*
 * JSON shape of a purchase history entry from the loyalty server: the transaction identifiers,
 * operation type, date and total, the points balances it touched, its source and store, and
 * comments.
 */
using System;
using System.Collections.Generic;
using Lanmerio.Common.Common;
using Lanmerio.Common.LoyaltyProgram.Dtos.Balance;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Newtonsoft.Json;

namespace Lanmerio.Common.LoyaltyProgram.Dtos
{
    /// <summary>
    /// One entry of the loyalty purchase history.
    /// </summary>
    public class LoyaltyProgramPurchaseDto
    {
        [JsonProperty("transactionId")]
        public long TransactionId { get; set; }

        [JsonProperty("transactionNumber")]
        public string TransactionNumber { get; set; }

        /// <summary>
        /// EnumMemberJsonConverter turns the operation type text into the
        /// LoyaltyPurchaseOperationTypeDto enum during deserialization.
        /// </summary>
        [JsonProperty("operationType"), JsonConverter(typeof(EnumMemberJsonConverter<LoyaltyPurchaseOperationTypeDto>))]
        public LoyaltyPurchaseOperationTypeDto OperationType { get; set; }

        /// <summary>
        /// Nullable, so an entry with no date deserializes to null rather than to a default date.
        /// </summary>
        [JsonProperty("dateOperation")]
        public DateTime? DateOperation { get; set; }

        [JsonProperty("total")]
        public decimal Total { get; set; }

        [JsonProperty("pointsBalances")]
        public List<PointsBalanceDto> PointsBalances { get; set; }

        [JsonProperty("source")]
        public string Source { get; set; }

        [JsonProperty("storeExternalId")]
        public string StoreExternalId { get; set; }

        [JsonProperty("comments")]
        public string Comments { get; set; }
    }
}
