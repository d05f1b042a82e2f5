/*
 * Confirms a new phone for the signed-in user in two steps that share one button: requesting an
 * SMS code with the saved token, and verifying the typed code. Start requests a code at once.
 * After that, GetPinAsync verifies when the code has PinLength characters and otherwise requests a
 * new one. A private in-progress flag blocks overlapping requests and drives
 * IsGetPinButtonEnabled. On success the profile is synced and CloseCommand emits true, while
 * ClosePage emits false.
 */
using System;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Helpers;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.Interactors;

namespace Lanmerio.Common.Profile
{
    /// <summary>
    /// Confirms a new phone number of the signed-in user with the code sent to it by SMS. The
    /// sheet closes with whether the phone was changed.
    /// </summary>
    public class EnterPinToUpdatePhoneViewModel : ScreenViewModel
    {
        /// <summary>
        /// Completeness means exact length: with 3 or 5 characters the button resends the code, and
        /// only with 4 does it confirm.
        /// </summary>
        public const int PinLength = 4;

        private readonly Parameter _parameter;
        private readonly PinInteractor _pinInteractor;
        private readonly ProfileInteractor _profileInteractor;
        private readonly ITokenService _tokenService;
        /// <summary>
        /// A hot subject, so the close result reaches only subscribers that are attached when it is
        /// emitted.
        /// </summary>
        private readonly Subject<CloseResult> _close = new Subject<CloseResult>();
        private string _pinText = string.Empty;
        private string _helperText = string.Empty;
        private bool _inProgress;

        public EnterPinToUpdatePhoneViewModel(
            Parameter parameter,
            PinInteractor pinInteractor,
            ProfileInteractor profileInteractor,
            ITokenService tokenService)
        {
            _parameter = parameter;
            _pinInteractor = pinInteractor;
            _profileInteractor = profileInteractor;
            _tokenService = tokenService;
        }

        public IObservable<CloseResult> CloseCommand => _close;

        public string PlaceholderString => "Код из СМС";

        public AttributedText Hint => new AttributedText("Введите код из СМС, отправленного на номер {0}", PhoneHelper.FormatPhone(_parameter.Phone));

        /// <summary>
        /// A full code is confirmed; otherwise the button sends a new code.
        /// </summary>
        public string ButtonTitle => IsPinComplete ? "Подтвердить" : "Отправить код ещё раз";

        public bool IsGetPinButtonEnabled => !_inProgress;

        /// <summary>
        /// The last error, empty while there is none.
        /// </summary>
        public string HelperText
        {
            get => _helperText;
            private set => SetProperty(ref _helperText, value ?? string.Empty);
        }

        public string PinText
        {
            get => _pinText;
            set
            {
                // Any edit clears the previous error and re-announces ButtonTitle, since
                // completeness may have changed.
                if (SetProperty(ref _pinText, value ?? string.Empty))
                {
                    HelperText = string.Empty;
                    RaisePropertyChanged(nameof(ButtonTitle));
                }
            }
        }

        private bool IsPinComplete => PinText.Length == PinLength;

        public override async Task Start()
        {
            await base.Start();
            // A code is sent as soon as the screen starts, before any tap.
            await RequestPin();
        }

        public async Task GetPinAsync()
        {
            // Taps are ignored, not queued, while a request or a verification is running.
            if (_inProgress)
            {
                return;
            }

            if (IsPinComplete)
            {
                await VerifyPin();
            }
            else
            {
                await RequestPin();
            }
        }

        public void ClosePage() => _close.OnNext(new CloseResult(false));

        private async Task RequestPin()
        {
            SetInProgress(true);
            var token = await _tokenService.SavedToken80();
            // Without a saved token the pin interactor is not called. The token's error becomes
            // the result, and the same resend message appears.
            var result = token.IsSuccess
                ? await _pinInteractor.BeginVerifyPhone(_parameter.Phone, token.Value.Token, false)
                : CSharpFunctionalExtensions.Result.Failure<System.Reactive.Unit, Base.Errors.Domain.DomainError>(token.Error);
            HelperText = result.IsSuccess ? string.Empty : "Не удалось отправить код. Попробуйте ещё раз";
            SetInProgress(false);
        }

        private async Task VerifyPin()
        {
            SetInProgress(true);
            var result = await _pinInteractor.VerifyPhoneNumber(_parameter.Phone, PinText);
            if (result.IsSuccess)
            {
                // The profile is read again so it carries the new phone.
                await _profileInteractor.SyncProfile();
                // The busy flag is cleared before CloseCommand emits true, so the button is not
                // left disabled if the screen stays open.
                SetInProgress(false);
                _close.OnNext(new CloseResult(true));
                return;
            }

            // Every failure shows the wrong-code text, whatever its error. PinText is kept and is
            // still complete, so the next tap verifies the same code again until the user edits
            // it.
            HelperText = "Неверный код";
            SetInProgress(false);
        }

        private void SetInProgress(bool value)
        {
            // The flag is a plain field, not a bound property, so the button state is announced by
            // hand here.
            _inProgress = value;
            RaisePropertyChanged(nameof(IsGetPinButtonEnabled));
        }

        public class Parameter
        {
            public Parameter(string phone)
            {
                Phone = phone;
            }

            public string Phone { get; }
        }

        public class CloseResult
        {
            public CloseResult(bool wasPhoneChanged)
            {
                WasPhoneChanged = wasPhoneChanged;
            }

            public bool WasPhoneChanged { get; }
        }
    }
}
