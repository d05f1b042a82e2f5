/*
 * Presents two ways to give away loyalty points: to a charity fund or to another participant by
 * phone number. The enabled flags and messages come from ILoyaltyManager. Each choice logs an
 * analytics tap. If the connection is lost, it switches the screen to the error state with a title
 * for that choice. Otherwise it emits the current AvailableBalance through the matching navigation
 * observable. Title depends on State, so the error title shows only while the screen is in the
 * error state.
 */
using System;
using System.Reactive.Subjects;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Managers;
using Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.Points.Abstract;
using Lanmerio.Common.Navigation;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.Points
{
    public class LoyaltyPointsTransferOptionsViewModel : LoyaltyBaseTransferPointsViewModel
    {
        private readonly ILoyaltyManager _loyaltyManager;
        private readonly UrlNavigationHandler _urlNavigationHandler;
        /// <summary>
        /// Title shown in the error state. It starts as ScreenTitle and is overwritten by each
        /// selection made while offline.
        /// </summary>
        private string _title;

        private readonly Subject<LoyaltyPointsTransferNavigationParameter> _navigateToCharityTransfer
                = new Subject<LoyaltyPointsTransferNavigationParameter>();

        private readonly Subject<LoyaltyPointsTransferNavigationParameter> _navigateToPhoneNumberTransfer
                = new Subject<LoyaltyPointsTransferNavigationParameter>();

        public string CharityOptionTitle { get; } = "В благотворительный фонд «Светлое будущее»";

        public string CharityOptionDescription { get; } =
                "ТОРГМИР заботится о детях и молодых людях, оказавшихся в трудной жизненной ситуации. Вы можете помочь им вместе с нами!";

        public string PhoneNumberOptionTitle { get; } = "Родным и друзьям";

        public string PhoneNumberOptionDescription { get; } =
                "У ваших близких есть карта ТОРГМИР? Вы можете подарить им свои баллы!";

        public LoyaltyPointsTransferOptionsViewModel(ILoyaltyManager loyaltyManager,
                                                     IInfoMessageService infoMessageService,
                                                     UrlNavigationHandler urlNavigationHandler)
                : base(loyaltyManager, infoMessageService)
        {
            _loyaltyManager = loyaltyManager;
            _urlNavigationHandler = urlNavigationHandler;
            _title = ScreenTitle;
        }

        /// <summary>
        /// Tells the base class which point type this screen handles.
        /// </summary>
        protected override LoyaltyPointType PointsType => LoyaltyPointType.Points;

        /// <summary>
        /// These flags are the negation of the manager's enabled flags. The messages below are
        /// passed through unchanged.
        /// </summary>
        public bool IsPointsTransferDisabled => !_loyaltyManager.IsPointsTransferEnabled;

        public bool IsPointsTransferToLanmerioFundDisabled => !_loyaltyManager.IsPointsTransferToLanmerioFundEnabled;

        public bool IsPointsTransferToUserDisabled => !_loyaltyManager.IsPointsTransferToUserEnabled;

        public string PointsTransferDisabledMessage => _loyaltyManager.PointsTransferDisabledMessage;

        public string PointsTransferToLanmerioFundDisabledMessage => _loyaltyManager.PointsTransferToLanmerioFundDisabledMessage;

        public string PointsTransferToUserDisabledMessage => _loyaltyManager.PointsTransferToUserDisabledMessage;

        public string Title
        {
            // Outside the error state the stored title is ignored and ScreenTitle shows.
            get => State == VisualState.Error ? _title : ScreenTitle;
            set
            {
                // Storing the same title again, for example tapping the same option twice while
                // offline, raises no change notification.
                if (string.Equals(_title, value, StringComparison.Ordinal))
                {
                    return;
                }

                _title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }

        public string ConnectionErrorText => _loyaltyManager.ConnectionErrorText;

        public string ConnectionErrorImage => _loyaltyManager.ConnectionErrorImage;

        public IObservable<LoyaltyPointsTransferNavigationParameter> NavigateToCharityTransferCommand =>
                _navigateToCharityTransfer.Debounce();

        public IObservable<LoyaltyPointsTransferNavigationParameter> NavigateToPhoneNumberTransferCommand =>
                _navigateToPhoneNumberTransfer.Debounce();

        protected override string ScreenName => "loyality_transfer";

        public void OnTransferToCharitySelected()
        {
            AppAnalytics.Firebase.ButtonClick("loyality_transfer_tap_on_charity", ScreenName);

            // State is set before Title so that Title's getter already sees the error state and
            // returns the new error title when its change is raised. No navigation happens in this
            // case.
            if (_loyaltyManager.IsConnectionLost)
            {
                State = VisualState.Error;
                Title = "Перевод баллов в Фонд ТОРГМИР";
                return;
            }

            // Passes the current AvailableBalance forward. The charity screen reads this value
            // instead of loading its own balance.
            var parameter = new LoyaltyPointsTransferNavigationParameter(AvailableBalance);
            _navigateToCharityTransfer.OnNext(parameter);
        }

        /// <summary>
        /// Follows the same flow as the charity option, with its own analytics event, error title
        /// and navigation subject.
        /// </summary>
        public void OnTransferToPhoneNumberSelected()
        {
            AppAnalytics.Firebase.ButtonClick("loyality_transfer_tap_on_participant", ScreenName);

            if (_loyaltyManager.IsConnectionLost)
            {
                State = VisualState.Error;
                Title = "Перевод баллов участнику ПЛ";
                return;
            }

            var parameter = new LoyaltyPointsTransferNavigationParameter(AvailableBalance);
            _navigateToPhoneNumberTransfer.OnNext(parameter);
        }

        /// <summary>
        /// Delegates link taps to the shared URL handler.
        /// </summary>
        public void HandleUrl(string url)
        {
            _urlNavigationHandler.HandleUrl(url);
        }
    }
}
