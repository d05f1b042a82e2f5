/*
 * Screen for sending marks to another customer by phone number. The amount and phone inputs are
 * stored in fields, and each change raises the validity flags that depend on it.
 * IsTransferButtonEnabled combines those flags with the balance loaded by the base class. On tap,
 * the base confirmation and transfer run; on success, a navigation parameter carrying the
 * recipient number, the amount and the remaining balance is pushed through
 * NavigateToTransferSuccess.
 */
using System;
using System.Reactive.Subjects;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Managers;
using Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.Abstract;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.Common;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.Marks
{
    public class LoyaltyMarksTransferToNumberViewModel : LoyaltyBaseTransferViewModel
    {
        private readonly Subject<LoyaltyPointsSentToNumberNavigationParameter> _navigateToTransferSuccess =
            new Subject<LoyaltyPointsSentToNumberNavigationParameter>();

        private bool _isPhoneNumberComplete;
        private int _pointsAmount;
        private string _phoneText = string.Empty;
        private bool _isPhoneNumberNotFound;

        public LoyaltyMarksTransferToNumberViewModel(ILoyaltyManager loyaltyManager,
            IInfoMessageService infoMessageService)
            : base(loyaltyManager, infoMessageService)
        {
        }

        protected override LoyaltyPointType PointsType => LoyaltyPointType.Marks;

        public string TransferOperationDescriptionText => "Укажите количество марок и номер телефона получателя, " +
                                                          "которому хотите перевести баллы";

        public string PointsAmountHint => "Сколько марок переводим";

        public string PointsAmount
        {
            // Zero shows as an empty field, so a cleared or unparsable input displays blank.
            get => _pointsAmount != 0 ? _pointsAmount.ToString() : string.Empty;
            set
            {
                // Compared with the normalized text from the getter, so input equal to what is
                // already shown is ignored. Other input is reparsed and the field is redrawn from
                // the parsed value, e.g. "007" becomes "7".
                if (string.Equals(PointsAmount, value, StringComparison.CurrentCulture))
                    return;

                OnAmountInputChanged(value);

                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Before the base load completes, AvailableBalance is 0, so any positive amount is
        /// invalid.
        /// </summary>
        public bool IsAmountValid => _pointsAmount <= AvailableBalance;

        public string PhoneNumberHint => "Номер телефона получателя";

        public string PhoneText
        {
            get => _phoneText;
            set
            {
                if (string.Equals(_phoneText, value, StringComparison.CurrentCulture))
                    return;

                _phoneText = value;

                RaisePropertyChanged(nameof(PhoneTextFormatted));
                RaisePropertyChanged(nameof(IsTransferButtonEnabled));
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The leading 7 is added to the masked input when the number is passed to the success
        /// screen.
        /// </summary>
        private string PhoneTextFormatted => "7" + PhoneText;

        public string PhoneMask => PersonalCabinetConstants.PhoneMask;

        /// <summary>
        /// Public setter: completeness is reported from outside rather than derived from PhoneText
        /// here.
        /// </summary>
        public bool IsPhoneNumberComplete
        {
            get => _isPhoneNumberComplete;
            set
            {
                if (_isPhoneNumberComplete == value)
                    return;

                _isPhoneNumberComplete = value;

                RaisePropertyChanged();
                RaisePropertyChanged(nameof(IsTransferButtonEnabled));
            }
        }

        public bool IsPhoneNumberNotFound
        {
            get => _isPhoneNumberNotFound;
            private set
            {
                if (_isPhoneNumberNotFound == value)
                    return;

                _isPhoneNumberNotFound = value;

                RaisePropertyChanged(nameof(IsTransferButtonEnabled));
                RaisePropertyChanged();
            }
        }

        public string PhoneNumberNotFoundLabel => "Получатель с таким номером телефона не найден";

        /// <summary>
        /// Example: with a balance of 100, an amount of 30, a complete number and an idle state,
        /// the button is enabled; an amount of 130 or 0 disables it.
        /// </summary>
        public bool IsTransferButtonEnabled => _pointsAmount > 0
                                               && IsAmountValid
                                               && !string.IsNullOrEmpty(PhoneText)
                                               && IsPhoneNumberComplete
                                               && !IsPhoneNumberNotFound
                                               && State != VisualState.InProgress;

        public string TransferButtonText => "Перевести";

        public IObservable<LoyaltyPointsSentToNumberNavigationParameter> NavigateToTransferSuccess =>
            _navigateToTransferSuccess.Debounce();

        private void OnAmountInputChanged(string amountInput)
        {
            // TryParse writes 0 on failure, so empty, non-numeric or out-of-range input such as
            // 99999999999 resets the amount to 0.
            int.TryParse(amountInput, out _pointsAmount);

            RaisePropertyChanged(nameof(IsAmountValid));
            RaisePropertyChanged(nameof(IsTransferButtonEnabled));
        }

        #region async commands

        /// <summary>
        /// async void: the caller cannot await it. It returns without navigating when the user
        /// cancels or the transfer reports failure.
        /// </summary>
        public async void OnTransferButtonSelected()
        {
            var isTransferSuccessful = await DoTransferAsync(_pointsAmount);
            if (!isTransferSuccessful)
                return;

            // The remaining balance is computed from the last loaded balance, e.g. 100 − 30 gives
            // 70.
            _navigateToTransferSuccess.OnNext(
                new LoyaltyPointsSentToNumberNavigationParameter(
                    PointsType,
                    PhoneTextFormatted,
                    _pointsAmount,
                    AvailableBalance - _pointsAmount));
        }

        #endregion async commands
    }
}
