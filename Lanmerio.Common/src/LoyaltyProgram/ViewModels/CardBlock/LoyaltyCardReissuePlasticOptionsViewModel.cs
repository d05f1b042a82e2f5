/*
 * Offers one action for a blocked card. Tapping the reattach button pushes a navigation parameter
 * marked AfterBlock onto a subject, which the view observes to open the reattach flow.
 */
using System;
using System.Reactive.Subjects;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.ViewModels.CardRollout;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.CardBlock
{
    /// <summary>
    /// Sheet offered for a blocked card: attach another plastic card in its place.
    /// </summary>
    public class LoyaltyCardReissuePlasticOptionsViewModel : ScreenViewModel
    {
        private readonly Subject<LoyaltyCardReattachPlasticCardNavigationParameter> _navigateToReattach =
            new Subject<LoyaltyCardReattachPlasticCardNavigationParameter>();

        public string Title => "Карта заблокирована";
        public string Message => "Привяжите другую пластиковую карту, баллы перейдут на нее";
        public string ReattachButtonText => "Привязать карту";

        /// <summary>
        /// Subscribers receive the taps through Debounce(300), not directly. Each read of this
        /// property builds a new debounced sequence over the same subject.
        /// </summary>
        public IObservable<LoyaltyCardReattachPlasticCardNavigationParameter> NavigateToReattachCommand =>
            _navigateToReattach.Debounce(300);

        public void OnReattachPlastic()
        {
            _navigateToReattach.OnNext(new LoyaltyCardReattachPlasticCardNavigationParameter
            {
                ReattachType = LoyaltyCardReattachType.AfterBlock
            });
        }
    }
}
