/*
 * Wraps a list of delayed-points entries, which the constructor assigns as given and the setter
 * can replace later.
 */
using System.Collections.Generic;

namespace Lanmerio.Common.LoyaltyProgram.Models
{
    public class DelayedPointsEntity
    {
        public List<DelayedPointsEntryEntity> DelayedPoints { get; set; }

        public DelayedPointsEntity(List<DelayedPointsEntryEntity> delayedPoints)
        {
            DelayedPoints = delayedPoints;
        }
    }
}
