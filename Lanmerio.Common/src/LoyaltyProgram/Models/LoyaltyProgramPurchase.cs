/*
 * Describes one loyalty purchase operation: transaction identity, operation type and time, total,
 * earned points, e-points and stamps, source, store and comments. The constructor fixes most of
 * these values. Only the three delayed-points values can change afterwards, through
 * SetDelayedPoints. IsOperationTimeOnly also has a public setter.
 */
using System;
using Lanmerio.Common.LoyaltyProgram.Enums;

namespace Lanmerio.Common.LoyaltyProgram.Models
{
    public class LoyaltyProgramPurchase
    {
        /// <summary>
        /// Parameters map one to one onto properties. isOperationTimeOnly defaults to false when it
        /// is omitted.
        /// </summary>
        public LoyaltyProgramPurchase(
            long transactionId,
            string transactionNumber,
            LoyaltyPurchaseOperationTypeDto operationType,
            DateTime operationTime,
            decimal total,
            decimal points,
            decimal epoints,
            decimal stamps,
            string source,
            int? storeExternalId,
            decimal delayedPoints,
            DateTime delayedPointsBookDate,
            int delayedPointsIndex,
            string comments,
            bool isOperationTimeOnly = false)
        {
            TransactionId = transactionId;
            TransactionNumber = transactionNumber;
            OperationType = operationType;
            OperationTime = operationTime;
            Total = total;
            Points = points;
            EPoints = epoints;
            Stamps = stamps;
            DelayedPoints = delayedPoints;
            DelayedPointsBookDate = delayedPointsBookDate;
            DelayedPointsIndex = delayedPointsIndex;
            Comments = comments;
            Source = source;
            StoreExternalId = storeExternalId;
            IsOperationTimeOnly = isOperationTimeOnly;
        }

        public long TransactionId { get; }

        public string TransactionNumber { get; }

        public LoyaltyPurchaseOperationTypeDto OperationType { get; }

        public DateTime OperationTime { get; }

        public decimal Total { get; }

        public decimal Points { get; }

        public decimal Stamps { get; }

        public string Source { get; }

        public decimal EPoints { get; }

        /// <summary>
        /// These three properties have private setters, so only SetDelayedPoints can replace them
        /// after construction.
        /// </summary>
        public decimal DelayedPoints { get; private set; }
        public DateTime DelayedPointsBookDate { get; private set; }
        public int DelayedPointsIndex { get; private set; }

        public int? StoreExternalId { get; }
        public bool IsOperationTimeOnly { get; set; }

        public string Comments { get; }

        /// <summary>
        /// Overwrites the amount, book date and index in one call, so the three delayed-points
        /// values stay in step. No checks are made on the values.
        /// </summary>
        public void SetDelayedPoints(decimal points, DateTime bookDate, int delayedPointsIndex)
        {
            DelayedPoints = points;
            DelayedPointsBookDate = bookDate;
            DelayedPointsIndex = delayedPointsIndex;
        }
    }
}
