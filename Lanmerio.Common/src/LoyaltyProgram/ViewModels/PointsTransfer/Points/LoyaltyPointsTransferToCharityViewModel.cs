/*
 * Drives the screen that donates points to a charity fund. The balance comes from the navigation
 * parameter instead of a load. The typed amount is parsed into an integer that gates the transfer
 * button. A tap runs the base DoTransferAsync. This class's TransferAsync override calls
 * IPointsTransferManager and maps any error result to the failure navigation. On success,
 * NavigateToTransferSuccess emits the amount sent and the balance left.
 */
using System;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors.Custom;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.InfoPages;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Managers;
using Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.AccomplishedTransfer;
using Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.Points.Abstract;
using Xamarin.Essentials;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.Points
{
    public class LoyaltyPointsTransferToCharityViewModel : LoyaltyBaseTransferPointsViewModel
    {
        private readonly LoyaltyPointsTransferNavigationParameter _navigationParameter;
        private readonly IPointsTransferManager _pointsTransferManager;

        /// <summary>
        /// Parsed amount, where 0 stands for empty or unparseable input.
        /// </summary>
        private int _pointsAmount;

        private readonly Subject<LoyaltyPointsSentToCharityNavigationParameter> _navigateToTransferSuccess
                = new Subject<LoyaltyPointsSentToCharityNavigationParameter>();

        /// <summary>
        /// Failure navigation is a UICommand triggered from TransferAsync, unlike the debounced
        /// subjects used for success.
        /// </summary>
        public UICommand<LoyaltyTransferErrorViewModel.Parameter> NavigateToTransferFailure = new UICommand<LoyaltyTransferErrorViewModel.Parameter>();

        private readonly Subject<InfoPageViewModel.Parameter> _navigateToCharityDetails = new Subject<InfoPageViewModel.Parameter>();

        public LoyaltyPointsTransferToCharityViewModel(LoyaltyPointsTransferNavigationParameter navigationParameter,
                                                       ILoyaltyManager loyaltyManager,
                                                       IInfoMessageService infoMessageService,
                                                       IPointsTransferManager pointsTransferManager)
                : base(loyaltyManager, infoMessageService)
        {
            _navigationParameter = navigationParameter;
            _pointsTransferManager = pointsTransferManager;
        }

        public string TransferOperationDescriptionTitleText => "Благотворительный фонд «Светлое будущее»";

        public string TransferOperationDescriptionText =>
                "ТОРГМИР заботится о детях и молодых людях, оказавшихся в трудной жизненной ситуации. Вы можете помочь им вместе с нами!";

        public string MoreDetailsLabel => "Подробнее о фонде";
        public string MoreDetailsLink => "https://charity-fund.example/";

        public string EnterPointsAmountLabel => "Укажите количество баллов:";

        public string PointsAmountHint => "Сколько баллов хотите перевести";

        public string PointsAmount
        {
            // Zero is shown as empty text, so a cleared field and a typed "0" look the same.
            get => _pointsAmount == 0 ? string.Empty : _pointsAmount.ToString();
            set
            {
                // Compares against the normalized text. Setting "" stops here when the amount is
                // 0, while "007" is parsed to 7 and the raised change makes the view show "7".
                if (string.Equals(PointsAmount, value))
                {
                    return;
                }

                OnAmountInputChanged(value);
                RaisePropertyChanged(nameof(PointsAmount));
            }
        }

        /// <summary>
        /// Zero and negative amounts count as valid here. IsTransferButtonEnabled adds the check
        /// that the amount is positive.
        /// </summary>
        public bool IsAmountValid => _pointsAmount <= AvailableBalance;

        /// <summary>
        /// The button is also disabled while a transfer is in progress, which blocks repeated taps.
        /// </summary>
        public bool IsTransferButtonEnabled => _pointsAmount > 0 && IsAmountValid && State != VisualState.InProgress;

        public string TransferButtonText => "Перевести";

        public IObservable<LoyaltyPointsSentToCharityNavigationParameter> NavigateToTransferSuccess => _navigateToTransferSuccess.Debounce();

        public IObservable<InfoPageViewModel.Parameter> NavigateToCharityDetailsCommand => _navigateToCharityDetails.Debounce();

        protected override string ScreenName => "loyality_transfer";

        protected override async Task LoadAvailableBalanceAsync()
        {
            // The balance is taken from the options screen's parameter instead of a request. The
            // dependent text properties are raised so the view rereads them with this balance.
            AvailableBalance = _navigationParameter.AvailableAmount;
            RaisePropertyChanged(nameof(AvailableToTransferAmountText));
            RaisePropertyChanged(nameof(AvailablePointsAmountFormattedHint));
        }

        public async void OnNavigateToCharityDetailsSelected()
        {
            // Opens the fund's page in the system browser, outside the app.
            await Browser.OpenAsync(MoreDetailsLink, BrowserLaunchMode.External);
        }

        private void OnAmountInputChanged(string amountInput)
        {
            // TryParse writes 0 on failure, so "abc", an overflowing "99999999999" and an empty
            // string all reset the amount to 0. "-5" parses to -5.
            int.TryParse(amountInput, out _pointsAmount);

            RaisePropertyChanged(nameof(IsAmountValid));
            RaisePropertyChanged(nameof(IsTransferButtonEnabled));
        }

        public async void OnTransferButtonSelected()
        {
            AppAnalytics.Firebase.ButtonClick("loyality_transfer_tap_on_make_transfer", ScreenName);

            var success = await DoTransferAsync(_pointsAmount);

            if (!success)
            {
                return;
            }

            // The remaining balance is computed locally: a balance of 500 and an amount of 120
            // give (120, 380). _pointsAmount is read after the await, so it reflects the field
            // when the transfer completes.
            var navigationParameter = new LoyaltyPointsSentToCharityNavigationParameter(_pointsAmount, AvailableBalance - _pointsAmount);
            _navigateToTransferSuccess.OnNext(navigationParameter);
        }

        protected override async Task<bool> TransferAsync(int amount)
        {
            var transferResult = await _pointsTransferManager.PointsTransferToLanmerioFund(amount);

            PointsTransactionError error = null;

            // A successful call can still carry error code 302 in its value. That case is wrapped
            // in a PointsTransactionError and handled like a failed call.
            if (transferResult.IsSuccess && transferResult.Value.Error == 302)
            {
                error = new PointsTransactionError(transferResult.Value);
            }

            else if (transferResult.IsFailure)
            {
                error = transferResult.Error;
            }

            // Both failure kinds share one path: trigger the failure screen with the error's title
            // and message, then report false.
            if (error != null)
            {
                NavigateToTransferFailure.Trigger(new LoyaltyTransferErrorViewModel.Parameter(error.Title, error.Message));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only logs the tap on the amount field.
        /// </summary>
        public void PointsFieldClicked()
        {
            AppAnalytics.Firebase.ButtonClick("loyality_transfer_tap_on_quantity", ScreenName);
        }
    }
}
