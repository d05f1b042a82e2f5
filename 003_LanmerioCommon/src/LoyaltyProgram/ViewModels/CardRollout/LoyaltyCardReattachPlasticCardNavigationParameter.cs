using Lanmerio.Common.LoyaltyProgram.Enums;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.CardRollout
{
    /// <summary>
    /// Tells the plastic card screens which reattach flow they are in.
    /// </summary>
    public class LoyaltyCardReattachPlasticCardNavigationParameter
    {
        public LoyaltyCardReattachType ReattachType { get; set; }
    }
}
