/*
 * Holds two independent yes/no flags for a loyalty user's categories.
 */
namespace Lanmerio.Common.LoyaltyProgram.Models
{
    public class LoyaltyUserCategoriesEntity
    {
        public bool IsRetired { get; set; }
        public bool IsOldUser { get; set; }
    }
}
