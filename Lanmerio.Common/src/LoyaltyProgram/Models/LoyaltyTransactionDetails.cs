/*
 * Holds one loyalty transaction as read-only properties set once by the constructor: its type,
 * number, receipt time and amount, the points, express points and stamps added and removed,
 * delayed points with an optional book date, and the purchased items as LoyaltyProduct entries
 * that LoyaltyProductViewModel can format.
 */
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom;
using System;
using System.Collections.Generic;

namespace Lanmerio.Common.LoyaltyProgram.Models
{
    public class LoyaltyTransactionDetails
    {
        public LoyaltyTransactionDetails(string type,
            string number,
            DateTime receivingDateTime,
            double amount,
            decimal addedPoints,
            decimal addedExpressPoints,
            decimal addedStamps,
            decimal removedPoints,
            decimal removedExpressPoints,
            decimal removedStamps,
            decimal delayedPoints,
            DateTime? delayedPointsBookDate,
            List<LoyaltyProduct> products)
        {
            Type = type;
            Number = number;
            ReceivingDateTime = receivingDateTime;
            Amount = amount;
            // Added and removed amounts are kept as separate values for each balance rather than
            // netted into one.
            AddedPoints = addedPoints;
            AddedExpressPoints = addedExpressPoints;
            AddedStamps = addedStamps;
            RemovedPoints = removedPoints;
            RemovedExpressPoints = removedExpressPoints;
            RemovedStamps = removedStamps;
            DelayedPoints = delayedPoints;
            DelayedPointsBookDate = delayedPointsBookDate;
            Products = products;
        }

        public string Type { get; }

        public string Number { get; }

        public DateTime ReceivingDateTime { get; }

        public double Amount { get; }

        public decimal AddedPoints { get; }

        public decimal AddedExpressPoints { get; }

        public decimal AddedStamps { get; }

        public decimal RemovedPoints { get; }

        public decimal RemovedExpressPoints { get; }

        public decimal RemovedStamps { get; }

        public decimal DelayedPoints { get; }

        /// <summary>
        /// Null when no book date was supplied for the delayed points.
        /// </summary>
        public DateTime? DelayedPointsBookDate { get; }

        /// <summary>
        /// The list passed in is stored as is, so its contents can still change after construction.
        /// </summary>
        public List<LoyaltyProduct> Products { get; }
    }
}
