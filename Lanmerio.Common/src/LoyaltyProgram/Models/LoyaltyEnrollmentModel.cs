/*
 * Immutable holder for an optional loyalty id, set once by the constructor.
 */
namespace Lanmerio.Common.LoyaltyProgram.Models
{
    public class LoyaltyEnrollmentModel
    {
        public LoyaltyEnrollmentModel(int? loyaltyId)
        {
            LoyaltyId = loyaltyId;
        }

        public int? LoyaltyId { get; }
    }
}
