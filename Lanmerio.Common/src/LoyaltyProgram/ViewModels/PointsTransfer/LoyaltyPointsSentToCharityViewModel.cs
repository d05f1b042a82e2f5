/*
 * Backs the success screen shown after points are donated to charity. It takes the donated amount
 * and the remaining balance from its navigation parameter and turns them into a title and a
 * two-paragraph description. Any behaviour beyond this text comes from the base class. The wording
 * always uses the Points noun forms, whatever was transferred.
 */
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Helpers;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Extensions;
using Lanmerio.Common.LoyaltyProgram.Managers;
using Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.AccomplishedTransfer;
using Lanmerio.Common.Managers;
using Lanmerio.Common.PersonalCabinet;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer
{
    public class LoyaltyPointsSentToCharityNavigationParameter
    {
        public LoyaltyPointsSentToCharityNavigationParameter(int amount, int availableAmount)
        {
            Amount = amount;
            AvailableAmount = availableAmount;
        }

        public int Amount { get; }
        public int AvailableAmount { get; }
    }

    public class LoyaltyPointsSentToCharityViewModel : BaseLoyaltyPointsSentToCharityViewModel
    {
        private readonly LoyaltyPointsSentToCharityNavigationParameter _navigationParameter;

        public LoyaltyPointsSentToCharityViewModel(LoyaltyPointsSentToCharityNavigationParameter navigationParameter, ILoyaltyManager loyaltyManager)
           : base(loyaltyManager)
        {
            _navigationParameter = navigationParameter;
        }

        /// <summary>
        /// The amount word is declined as Points, independent of any type, because the navigation
        /// parameter carries none.
        /// </summary>
        public string Title => $"Вы перевели {_navigationParameter.Amount} {_navigationParameter.Amount.GetLoyaltyPointsDeclined(LoyaltyPointType.Points)} в благотворительный фонд АШАН!";
        /// <summary>
        /// The two newlines leave one blank line between the thank-you sentence and the balance
        /// sentence.
        /// </summary>
        public string Description => ThanksForCharityLabel + "\n" + "\n" + CurrentBalanceLabel;

#region Labels Text

        private string ThanksForCharityLabel => "Спасибо, что делаете добро!";
        private string CurrentBalanceLabel => GetCurrentBalanceString();
#endregion

        /// <summary>
        /// Builds the balance sentence from three pieces that depend on the count: the verb for
        /// "remaining", the points noun and the adjective for "available". DeclineNoun or
        /// GetLoyaltyPointsDeclined picks each one from the same AvailableAmount, so the three
        /// agree with the number shown.
        /// </summary>
        private string GetCurrentBalanceString()
        {
            var availableAmount = _navigationParameter.AvailableAmount;

            // DeclineNoun is given three word forms and picks one by the count.
            var wasHaveString = GrammarHelper.DeclineNoun(availableAmount, "остался", "осталось", "осталось");

            var balanceString = $"У вас {wasHaveString} " +
                                $"{availableAmount} {availableAmount.GetLoyaltyPointsDeclined(LoyaltyPointType.Points)} на счете, " +
                                $"{GrammarHelper.DeclineNoun(availableAmount, "доступный", "доступных", "доступных")} для перевода";

            return balanceString;
        }

        /// <summary>
        /// This is the same screen name the send-to-number success screen returns, so both report
        /// under one name.
        /// </summary>
        protected override string ScreenName => "loyality_transfer_success_screen";
    }
}
