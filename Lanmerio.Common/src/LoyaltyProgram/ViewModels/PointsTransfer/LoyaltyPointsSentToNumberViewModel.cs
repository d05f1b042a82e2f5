/*
 * Backs the success screen shown after points or marks are sent to a phone number. The navigation
 * parameter carries the point type, the recipient's number, the sent amount and the remaining
 * balance, and two labels format them. Everything else comes from the same base class the charity
 * success screen uses.
 */
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Extensions;
using Lanmerio.Common.LoyaltyProgram.Managers;
using Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.AccomplishedTransfer;
using Lanmerio.Common.Managers;
using Lanmerio.Common.PersonalCabinet;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer
{
    /// <summary>
    /// Immutable data handed over on navigation; PointType decides which noun forms both labels
    /// use.
    /// </summary>
    public class LoyaltyPointsSentToNumberNavigationParameter
    {
        public LoyaltyPointsSentToNumberNavigationParameter(LoyaltyPointType pointType,
            string phoneNumber, int amount, int availableAmount)
        {
            PointType = pointType;
            PhoneNumber = phoneNumber;
            Amount = amount;
            AvailableAmount = availableAmount;
        }

        public LoyaltyPointType PointType { get; }

        public string PhoneNumber { get; }
        public int Amount { get; }
        public int AvailableAmount { get; }
    }
    
    public class LoyaltyPointsSentToNumberViewModel : BaseLoyaltyPointsSentToCharityViewModel
    {
        private readonly LoyaltyPointsSentToNumberNavigationParameter _navigationParameter;

        public LoyaltyPointsSentToNumberViewModel(LoyaltyPointsSentToNumberNavigationParameter navigationParameter,
            ILoyaltyManager loyaltyManager) :
            base(loyaltyManager)
        {
            _navigationParameter = navigationParameter;
        }

        #region Labels
        /// <summary>
        /// The recipient's number is formatted with flags (true, false), the reverse of the
        /// received screen's call, and a literal plus sign is put in front of it.
        /// </summary>
        public string OperationTitle => 
            $"Вы перевели {_navigationParameter.Amount} {_navigationParameter.Amount.GetLoyaltyPointsDeclined(_navigationParameter.PointType)}\n" +
            $"получателю +{_navigationParameter.PhoneNumber.GetPhoneNumberFormatted(true, false)}";

        /// <summary>
        /// The balance is declined with the same point type as the transfer, so sending marks shows
        /// the marks wording for the balance too.
        /// </summary>
        public string CurrentBalanceLabel => $"На вашем счету {_navigationParameter.AvailableAmount} {_navigationParameter.AvailableAmount.GetLoyaltyPointsDeclined(_navigationParameter.PointType)}.";
        #endregion

        /// <summary>
        /// Shares its screen name with the charity success screen.
        /// </summary>
        protected override string ScreenName => "loyality_transfer_success_screen";
    }
}
