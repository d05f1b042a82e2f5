/*
 * Closing screen shown after a transfer. Closing starts a balance refresh without waiting for it,
 * then signals the view through CloseCommand.
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;
using AsyncAwaitBestPractices;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram.Managers;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.AccomplishedTransfer
{
    public class BaseLoyaltyPointsSentToCharityViewModel : ScreenViewModel
    {
        private readonly ILoyaltyManager _loyaltyManager;
        /// <summary>
        /// A plain Subject keeps no history, so only observers subscribed at the moment of closing
        /// receive the signal.
        /// </summary>
        private readonly Subject<Unit> _closeCommandSubject = new Subject<Unit>();

        public BaseLoyaltyPointsSentToCharityViewModel(ILoyaltyManager loyaltyManager)
        {
            _loyaltyManager = loyaltyManager;
        }

        public virtual string ContinueButtonText => "Закрыть";

        public IObservable<Unit> CloseCommand => _closeCommandSubject.Debounce();

        public void OnCloseButtonSelected()
        {
            // SafeFireAndForget runs the refresh unawaited, so closing is not delayed by it and
            // its outcome is not seen here.
            _loyaltyManager.GetBalanceAsync().SafeFireAndForget();
            _closeCommandSubject.OnNext(Unit.Default);
        }
    }
}
