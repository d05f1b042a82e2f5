/*
 * Carries the transferable points balance from the options screen into the chosen transfer screen.
 */
namespace Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.Points
{
    public class LoyaltyPointsTransferNavigationParameter
    {
        public LoyaltyPointsTransferNavigationParameter(int availableAmount)
        {
            AvailableAmount = availableAmount;
        }

        public int AvailableAmount { get; protected set; }
    }
}
