/*
 * Backs the screen where the user chooses whether to give away points or marks. It exposes fixed
 * Russian labels and two independent command streams. Each button handler pushes into its own
 * subject, and the view subscribes to the matching debounced command to navigate. Beyond the two
 * subjects and the injected manager, the view model keeps no state.
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram.Managers;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer
{
    public class LoyaltyTransferOptionsViewModel : ScreenViewModel
    {
        private readonly ILoyaltyManager _loyaltyManager;

        /// <summary>
        /// Separate subjects keep the two choices apart, so a tap on one button never fires the
        /// other's navigation.
        /// </summary>
        private readonly Subject<Unit> _navigateToPointsTransfer = new Subject<Unit>();
        private readonly Subject<Unit> _navigateToMarksTransfer = new Subject<Unit>();

        public LoyaltyTransferOptionsViewModel(ILoyaltyManager loyaltyManager)
        {
            _loyaltyManager = loyaltyManager;
        }

        #region Labels
        public string ScreenTitle => "Подарить баллы и марки";
        public string DescriptionTitle => "Дарите приятное!";
        public string Description => "Переводите свои баллы и марки\n" +
                                     "друзьям, близким и коллегам, указав их\n" +
                                     "номер телефона!";

        public string TransferPoints => "Подарить Баллы";
        public string TransferMarks => "Подарить Марки";

        #endregion

        #region Commands
        /// <summary>
        /// Fires after OnTransferPointsSelected. Subscribers must attach before the tap, because a
        /// Subject does not replay earlier values.
        /// </summary>
        public IObservable<Unit> NavigateToPointsTransferOptionsCommand =>
           _navigateToPointsTransfer.Debounce();

        /// <summary>
        /// The marks counterpart, fed by OnTransferMarksSelected.
        /// </summary>
        public IObservable<Unit> NavigateToMarksTransferCommand =>
          _navigateToMarksTransfer.Debounce();
        #endregion

        #region Methods
        public void OnTransferPointsSelected()
        {
            _navigateToPointsTransfer.OnNext(Unit.Default);
        }

        public void OnTransferMarksSelected()
        {
            _navigateToMarksTransfer.OnNext(Unit.Default);
        }
        #endregion
    }
}
