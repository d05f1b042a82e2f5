/*
 * Drives a screen where a member sends loyalty points to another member identified by a phone
 * number. The view writes the amount and phone input into properties, and each change raises
 * notifications so the transfer button's enabled state follows the current input. The balance
 * comes from the navigation parameter, not from a request. On tap, the base class's
 * DoTransferAsync runs. The TransferAsync override sends the request through the points transfer
 * manager and sorts errors: an unknown phone becomes an inline message that blocks the button, and
 * any other error goes to the failure screen, while success is pushed through a subject with the
 * remaining balance.
 */
using System;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Custom;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram.Managers;
using Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.AccomplishedTransfer;
using Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.Points.Abstract;
using Lanmerio.Common.PersonalCabinet;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.Points
{
    /// <summary>
    /// Transfer to another member by phone number. PhoneText holds the digits after the country
    /// code, and "7" is prefixed when sending.
    /// </summary>
    public class LoyaltyPointsTransferToNumberViewModel : LoyaltyBaseTransferPointsViewModel
    {
        /// <summary>
        /// Source of the available balance, read in LoadAvailableBalanceAsync.
        /// </summary>
        private readonly LoyaltyPointsTransferNavigationParameter _navigationParameter;
        /// <summary>
        /// Kept here as well as being passed to the base, because OnContactPhoneSelected shows its
        /// snackbar through it.
        /// </summary>
        private readonly IInfoMessageService _infoMessageService;
        private readonly IPointsTransferManager _pointsTransferManager;

        /// <summary>
        /// Zero doubles as "nothing entered". Negative input such as "-5" does parse, but then
        /// fails the "&gt; 0" check on the button.
        /// </summary>
        private int _pointsAmount;
        private bool _isPhoneNumberComplete;
        private bool _isPhoneNumberNotFound;

        /// <summary>
        /// Carries numbers picked from contacts to the view through UpdatePhoneCommand.
        /// </summary>
        private readonly Subject<string> _updatePhoneText = new Subject<string>();

        /// <summary>
        /// Fed only after a successful transfer in OnTransferButtonSelected.
        /// </summary>
        private readonly Subject<LoyaltyPointsSentToNumberNavigationParameter> _navigateToTransferSuccess
                = new Subject<LoyaltyPointsSentToNumberNavigationParameter>();

        /// <summary>
        /// Triggered from TransferAsync for every error except an unknown phone number.
        /// </summary>
        public UICommand<LoyaltyTransferErrorViewModel.Parameter> NavigateToTransferFailure = new UICommand<LoyaltyTransferErrorViewModel.Parameter>();

        private string _phoneText = string.Empty;
        private string _phoneNumberNotFoundLabel = string.Empty;

        public LoyaltyPointsTransferToNumberViewModel(LoyaltyPointsTransferNavigationParameter navigationParameter,
                                                      ILoyaltyManager loyaltyManager,
                                                      IInfoMessageService infoMessageService,
                                                      IPointsTransferManager pointsTransferManager)
                : base(loyaltyManager, infoMessageService)
        {
            _navigationParameter = navigationParameter;
            _infoMessageService = infoMessageService;
            _pointsTransferManager = pointsTransferManager;
        }

        public string TransferOperationDescriptionText => "Укажите количество баллов и номер телефона получателя, которому хотите их перевести";

        public string PointsAmountHint => "Сколько баллов хотите перевести";

        public string PointsAmount
        {
            // Zero is shown as an empty field, so typing "0" leaves the property empty after the
            // change notification.
            get => _pointsAmount == 0 ? string.Empty : _pointsAmount.ToString();
            set
            {
                // The input is compared with the formatted getter, not with the raw text. For
                // example, typing "007" parses to 7, the getter then returns "7", and the
                // notification below rewrites the field.
                if (string.Equals(PointsAmount, value))
                {
                    return;
                }

                OnAmountInputChanged(value);
                RaisePropertyChanged(nameof(PointsAmount));
            }
        }

        /// <summary>
        /// Compares against the base's AvailableBalance. For example, 600 entered against a balance
        /// of 500 is invalid, and a negative amount counts as valid.
        /// </summary>
        public bool IsAmountValid => _pointsAmount <= AvailableBalance;

        public string PhoneNumberHint => "Номер телефона получателя";

        public string PhoneText
        {
            get => _phoneText;
            set
            {
                if (string.Equals(_phoneText, value))
                {
                    return;
                }

                // Completeness is not derived here. The view reports it separately through
                // IsPhoneNumberComplete.
                _phoneText = value;

                RaisePropertyChanged(nameof(PhoneTextFormatted));
                RaisePropertyChanged(nameof(IsTransferButtonEnabled));
                RaisePropertyChanged(nameof(PhoneText));
            }
        }

        /// <summary>
        /// For example, PhoneText "9123456789" gives "79123456789", which is the value passed to
        /// the success screen.
        /// </summary>
        private string PhoneTextFormatted => "7" + PhoneText;

        public string PhoneMask => PersonalCabinetConstants.PhoneMask;

        public bool IsPhoneNumberComplete
        {
            get => _isPhoneNumberComplete;
            set
            {
                if (_isPhoneNumberComplete == value)
                {
                    return;
                }

                _isPhoneNumberComplete = value;

                RaisePropertyChanged(nameof(IsPhoneNumberComplete));

                // A completed number clears any earlier "not found" flag, so correcting the number
                // re-enables the button.
                if (_isPhoneNumberComplete)
                {
                    // Raised again even if the flag was already false, so bindings refresh
                    // whenever a number is completed.
                    IsPhoneNumberNotFound = false;
                    RaisePropertyChanged(nameof(IsPhoneNumberNotFound));
                }

                // Raised on both transitions, because completeness is one of the button
                // conditions.
                RaisePropertyChanged(nameof(IsTransferButtonEnabled));
            }
        }

        public bool IsPhoneNumberNotFound
        {
            get => _isPhoneNumberNotFound;
            // Only ShowIncorrectPhone sets this to true, and only the IsPhoneNumberComplete setter
            // sets it back to false.
            private set
            {
                if (_isPhoneNumberNotFound == value)
                {
                    return;
                }

                _isPhoneNumberNotFound = value;
                RaisePropertyChanged(nameof(IsTransferButtonEnabled));
                RaisePropertyChanged(nameof(IsPhoneNumberNotFound));
            }
        }

        public string PhoneNumberNotFoundLabel
        {
            get => _phoneNumberNotFoundLabel;
            // Set only from an error message and never cleared, so the last message stays in the
            // property after the flag resets.
            private set
            {
                if (string.Equals(_phoneNumberNotFoundLabel, value))
                {
                    return;
                }

                _phoneNumberNotFoundLabel = value;
                RaisePropertyChanged(nameof(PhoneNumberNotFoundLabel));
            }
        }

        /// <summary>
        /// All conditions must hold. A server "not found" blocks transfers until the phone number
        /// is re-completed.
        /// </summary>
        public bool IsTransferButtonEnabled => _pointsAmount > 0
                                               && IsAmountValid
                                               && !string.IsNullOrEmpty(PhoneText)
                                               && IsPhoneNumberComplete
                                               && !IsPhoneNumberNotFound
                                               && State != VisualState.InProgress;

        public string TransferButtonText => "Перевести";

        /// <summary>
        /// The view subscribes here to receive numbers chosen from contacts, passed through the
        /// Debounce extension.
        /// </summary>
        public IObservable<string> UpdatePhoneCommand => _updatePhoneText.Debounce();

        public IObservable<LoyaltyPointsSentToNumberNavigationParameter> NavigateToTransferSuccess => _navigateToTransferSuccess.Debounce();

        /// <summary>
        /// Sent as the screen name with every analytics click logged by this class.
        /// </summary>
        protected override string ScreenName => "loyality_transfer";

        private void OnAmountInputChanged(string amountInput)
        {
            // Unparsable or overflowing input leaves the amount at 0, which keeps the button
            // disabled.
            int.TryParse(amountInput, out _pointsAmount);

            RaisePropertyChanged(nameof(IsAmountValid));
            RaisePropertyChanged(nameof(IsTransferButtonEnabled));
        }

        public void OnContactPhoneSelected(string phone)
        {
            // An empty value from the contacts screen means the chosen number could not be reduced
            // to 10 digits.
            if (string.IsNullOrEmpty(phone))
            {
                _infoMessageService.ShowSnackbar("Некорректный формат номера телефона", SnackbarImage.Error);
                return;
            }

            // The number goes to the view through UpdatePhoneCommand instead of setting PhoneText
            // directly, so the phone mask can format it.
            _updatePhoneText.OnNext(phone);
        }

        public async void OnTransferButtonSelected()
        {
            // Logged before the transfer, so a tap is recorded whether or not the transfer
            // succeeds.
            AppAnalytics.Firebase.ButtonClick("loyality_transfer_tap_on_make_transfer", ScreenName);

            // DoTransferAsync belongs to the base class. A false result stops navigation, which
            // covers both the inline phone error and the failure screen.
            var success = await DoTransferAsync(_pointsAmount);

            if (!success)
            {
                return;
            }

            // The remaining balance is derived from the balance passed in. For example, 500
            // available minus 120 sent gives 380.
            var navigationParameter = new LoyaltyPointsSentToNumberNavigationParameter(PointsType,
                                                                                       PhoneTextFormatted,
                                                                                       _pointsAmount,
                                                                                       AvailableBalance - _pointsAmount);

            _navigateToTransferSuccess.OnNext(navigationParameter);
        }

        protected override async Task LoadAvailableBalanceAsync()
        {
            // The balance is taken from the caller. The method contains no await, so it finishes
            // synchronously. The two base text properties are raised so the view shows the new
            // balance.
            AvailableBalance = _navigationParameter.AvailableAmount;
            RaisePropertyChanged(nameof(AvailableToTransferAmountText));
            RaisePropertyChanged(nameof(AvailablePointsAmountFormattedHint));
        }

        protected override async Task<bool> TransferAsync(int amount)
        {
            // If parsing fails, phoneNumber stays 0 and is still sent. The button conditions
            // should prevent that case.
            long.TryParse("7" + PhoneText, out var phoneNumber);
            var transferResult = await _pointsTransferManager.PointsTransferToAnotherUserAsync(phoneNumber, amount);

            // Null after the checks below means the transfer counts as successful.
            PointsTransactionError error = null;

            // Error code 302 inside a successful result counts as a failure, as on the charity
            // screen.
            if (transferResult.IsSuccess && transferResult.Value.Error == 302)
            {
                error = new PointsTransactionError(transferResult.Value);
            }
            else if (transferResult.IsFailure)
            {
                error = transferResult.Error;
            }

            if (error != null)
            {
                // An unknown recipient is shown inline under the phone field instead of on the
                // failure screen, so the user can edit the number.
                if (error.ErrorType == PointsTransactionError.Type.PhoneNumberNotFound)
                {
                    ShowIncorrectPhone(error);
                    return false;
                }

                // Any other error, including one built from the 302 case, leaves this screen with
                // the error's title and message.
                NavigateToTransferFailure.Trigger(new LoyaltyTransferErrorViewModel.Parameter(error.Title, error.Message));
                return false;
            }

            // True is returned only when neither branch produced an error.
            return true;
        }

        private void ShowIncorrectPhone(PointsTransactionError error)
        {
            // The label is set before the flag, so the text is already in place when the not-found
            // state is raised. The flag's setter also disables the button.
            PhoneNumberNotFoundLabel = error.Message;
            IsPhoneNumberNotFound = true;
            RaisePropertyChanged(nameof(PhoneNumberNotFoundLabel));
            RaisePropertyChanged(nameof(IsPhoneNumberNotFound));
        }

        public void PointsFieldClicked()
        {
            // Logs a tap on the amount field and has no other effect.
            AppAnalytics.Firebase.ButtonClick("loyality_transfer_tap_on_quantity", ScreenName);
        }

        public void PhoneFieldClicked()
        {
            // Logs a tap on the phone field and has no other effect.
            AppAnalytics.Firebase.ButtonClick("loyality_transfer_tap_on_phone", ScreenName);
        }
    }
}
