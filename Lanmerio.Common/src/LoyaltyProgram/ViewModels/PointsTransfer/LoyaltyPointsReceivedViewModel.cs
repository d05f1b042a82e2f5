/*
 * Backs the screen shown after loyalty points or marks arrive from another user. The caller builds
 * a LoyaltyPointsReceivedNavigationParameter with the point type, the sender's number, the
 * received amount and the resulting balance. The view model only reads that parameter to compose
 * its two labels. Its one action is the continue button: the view calls OnContinueButtonSelected,
 * which pushes into a subject, and whoever subscribed to ContinueCommand handles navigation.
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Extensions;
using Lanmerio.Common.Managers;
using Lanmerio.Common.PersonalCabinet;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer
{
    /// <summary>
    /// Immutable bundle handed over on navigation; every label reads from it, so it must be fully
    /// filled before the screen is built.
    /// </summary>
    public class LoyaltyPointsReceivedNavigationParameter
    {
        public LoyaltyPointsReceivedNavigationParameter(LoyaltyPointType pointType, string sender, int amount, int availableAmount)
        {
            PointType = pointType;
            Sender = sender;
            Amount = amount;
            AvailableAmount = availableAmount;
        }

        public LoyaltyPointType PointType { get; }
        public string Sender { get; }
        public int Amount { get; }
        public int AvailableAmount { get; }
    }

    public class LoyaltyPointsReceivedViewModel : ScreenViewModel
    {
        private readonly LoyaltyPointsReceivedNavigationParameter _navigationParameter;

        private readonly Subject<Unit> _continueCommandSubject = new Subject<Unit>();

        public LoyaltyPointsReceivedViewModel(LoyaltyPointsReceivedNavigationParameter navigationParameter)
        {
            _navigationParameter = navigationParameter;
        }

        #region Labels
        /// <summary>
        /// The noun after the amount is declined for that count and point type by
        /// GetLoyaltyPointsDeclined. The sender is formatted with flags (false, true), and the
        /// label puts a literal plus sign in front of the result.
        /// </summary>
        public string OperationTitle =>
            $"Вы получили {_navigationParameter.Amount} {_navigationParameter.Amount.GetLoyaltyPointsDeclined(_navigationParameter.PointType)}\n" +
            $"от отправителя +{_navigationParameter.Sender.GetPhoneNumberFormatted(false, true)}";

        /// <summary>
        /// The second sentence picks its plural noun by type: Points gives the points word, and any
        /// other type gives the marks word.
        /// </summary>
        public string CurrentBalanceLabel =>
            $"У вас осталось {_navigationParameter.AvailableAmount} {_navigationParameter.AvailableAmount.GetLoyaltyPointsDeclined(_navigationParameter.PointType)} на счете. " +
            $"{(_navigationParameter.PointType == LoyaltyPointType.Points ? "Баллы" : "Марки")} можно не только переводить, но и тратить";

        public string ContinueButtonText => "Продолжить";
        #endregion
        
        #region Commands
        /// <summary>
        /// Emits after each OnContinueButtonSelected call, passed through the shared Debounce
        /// extension.
        /// </summary>
        public IObservable<Unit> ContinueCommand =>
            _continueCommandSubject.Debounce();
        #endregion

        #region Methods
        public void OnContinueButtonSelected()
        {
            _continueCommandSubject.OnNext(Unit.Default);
        }
        #endregion
    }
}
