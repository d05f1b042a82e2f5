/*
 * Holds an amount of points, the expiration point type it belongs to, and the date it expires.
 */
using System;
using Lanmerio.Common.LoyaltyProgram.Enums;

namespace Lanmerio.Common.LoyaltyProgram.Models
{
    public class ExpirationPointsEntity
    {
        public decimal Points { get; set; }
        public ExpirationPointType PointType { get; set; }
        public DateTime ExpirationDate { get; set; }
    }
}
