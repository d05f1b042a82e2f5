using Lanmerio.Common.Common;
using Lanmerio.Common.LoyaltyProgram.Enums;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.CardRollout
{
    /// <summary>
    /// Tells the plastic card screens which reattach flow they are in; State carries the outcome
    /// of a reissue to the success screen (Error when it failed).
    /// </summary>
    public class LoyaltyCardReattachPlasticCardNavigationParameter
    {
        public LoyaltyCardReattachType ReattachType { get; set; }
        public VisualState State { get; set; }
    }
}
