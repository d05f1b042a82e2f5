/*
 * A flat record of one delayed-points entry: the amount with its type code and name, the customer,
 * the booking and transaction dates, and the transaction id and number. String fields start empty
 * rather than null.
 */
using System;

namespace Lanmerio.Common.LoyaltyProgram.Models
{
    public class DelayedPointsEntryEntity
    {
        public decimal Points { get; set; }
        public string PointsType { get; set; } = string.Empty;
        public string PointsTypeName { get; set; } = string.Empty;
        public long CustomerId { get; set; }
        public DateTime BookDate { get; set; }
        public DateTime TransactionDate { get; set; }
        public long TransactionId { get; set; }
        public string TransactionNumber { get; set; } = string.Empty;
    }
}
