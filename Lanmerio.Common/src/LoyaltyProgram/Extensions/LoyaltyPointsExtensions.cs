using Lanmerio.Common.Helpers;
using Lanmerio.Common.LoyaltyProgram.Enums;

namespace Lanmerio.Common.LoyaltyProgram.Extensions
{
    public static class LoyaltyPointsExtensions
    {
        /// <summary>
        /// The noun for the amount: 1 балл, 2 балла, 5 баллов; 1 марка, 2 марки, 5 марок.
        /// </summary>
        public static string GetLoyaltyPointsDeclined(this int amount, LoyaltyPointType pointType)
        {
            return pointType == LoyaltyPointType.Marks
                ? GrammarHelper.DeclineNoun(amount, "марка", "марки", "марок")
                : GrammarHelper.DeclineNoun(amount, "балл", "балла", "баллов");
        }
    }
}
