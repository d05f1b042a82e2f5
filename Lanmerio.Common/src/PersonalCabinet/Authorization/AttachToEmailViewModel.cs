/*
 * Covers joining a confirmed phone to an existing e-mail account, or skipping that step. The
 * e-mail and password fields decide whether the login and reset buttons are enabled. LoginAsync
 * checks the credentials with CheckAccountInteractor and, only on success, moves on to
 * NavigateAfterLogin, which the skip path uses as well. NavigateAfterLogin reads the loyalty card
 * state and then either emits one of two navigation requests or logs the user in and shows the
 * success message. State guards against overlapping requests: it becomes Loading before the first
 * await and returns to Normal after a failure or once navigation is done.
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.PersonalCabinet.Errors;
using Lanmerio.Common.PersonalCabinet.Interactors;

namespace Lanmerio.Common.PersonalCabinet.Authorization
{
    /// <summary>
    /// Shown after the phone is confirmed when its account asks for an e-mail: the user joins the
    /// phone to their e-mail account (e-mail and password) or goes on without it. Either way the
    /// loyalty card decides what opens next.
    /// </summary>
    public class AttachToEmailViewModel : ScreenViewModel
    {
        /// <summary>
        /// Shown when a failure has no specific text and the shared error handler does not handle
        /// it.
        /// </summary>
        private const string CommonErrorText = "Произошла ошибка. Пожалуйста, повторите попытку позже.";

        private readonly CheckAccountInteractor _checkAccountInteractor;
        private readonly IPersonalCabinetService _personalCabinetService;
        private readonly DefaultPersonalCabinetErrorHandler _errorHandler;
        private readonly IInfoMessageService _infoMessageService;
        private readonly IUserContext _userContext;
        private readonly ILoyaltyCardManager _loyaltyCardManager;
        private readonly Subject<SignUpViewModel.Parameter> _openCardRollout = new Subject<SignUpViewModel.Parameter>();
        private readonly Subject<Unit> _openCardBlocked = new Subject<Unit>();
        private VisualState _state = VisualState.Normal;
        /// <summary>
        /// Filled from the profile in the constructor and not used by the login request.
        /// </summary>
        private string _phoneText;
        private string _emailText = string.Empty;
        private string _passwordText = string.Empty;

        public AttachToEmailViewModel(
            CheckAccountInteractor checkAccountInteractor,
            IPersonalCabinetService personalCabinetService,
            DefaultPersonalCabinetErrorHandler errorHandler,
            IInfoMessageService infoMessageService,
            IUserContext userContext,
            ILoyaltyCardManager loyaltyCardManager)
        {
            _checkAccountInteractor = checkAccountInteractor;
            _personalCabinetService = personalCabinetService;
            _errorHandler = errorHandler;
            _infoMessageService = infoMessageService;
            _userContext = userContext;
            _loyaltyCardManager = loyaltyCardManager;
            // Empty when there is no profile or the profile has no phone.
            _phoneText = userContext.Profile?.Phone ?? string.Empty;
        }

        public IObservable<SignUpViewModel.Parameter> OpenCardRolloutCommand => _openCardRollout.Debounce(300);

        public IObservable<Unit> OpenCardBlockedCommand => _openCardBlocked.Debounce(300);

        public string Title => "Привязка e-mail";

        public string Hint => "Этот номер привязан к аккаунту с e-mail. Войдите по e-mail и паролю, чтобы сохранить покупки и баллы";

        public string PhoneMask => PersonalCabinetConstants.PhoneMask;

        public string PhonePlaceholder => "Телефон";

        public string EmailPlaceholder => "E-mail";

        public string PasswordPlaceholder => "Пароль";

        public string LoginButtonTitle => "Войти и сохранить покупки";

        public string LoginWithoutEmailButtonTitle => "Войти без почты";

        public string ResetPasswordButtonText => "Забыли пароль?";

        /// <summary>
        /// Loading while a request runs, Normal otherwise.
        /// </summary>
        public VisualState State
        {
            get => _state;
            private set => SetProperty(ref _state, value);
        }

        public string PhoneText
        {
            get => _phoneText;
            // A null from the binding is stored as an empty string, so the validation properties
            // never see null.
            set => SetProperty(ref _phoneText, value ?? string.Empty);
        }

        public string EmailText
        {
            get => _emailText;
            set
            {
                // The button flags are raised again only when SetProperty reports a change; both
                // depend on the e-mail.
                if (SetProperty(ref _emailText, value ?? string.Empty))
                {
                    RaisePropertyChanged(nameof(IsLoginButtonEnabled));
                    RaisePropertyChanged(nameof(IsResetPasswordButtonEnabled));
                }
            }
        }

        public string PasswordText
        {
            get => _passwordText;
            set
            {
                // Only the login button depends on the password; reset needs just the e-mail.
                if (SetProperty(ref _passwordText, value ?? string.Empty))
                {
                    RaisePropertyChanged(nameof(IsLoginButtonEnabled));
                }
            }
        }

        /// <summary>
        /// The password only has to be non-empty; unlike the e-mail, it is never trimmed.
        /// </summary>
        public bool IsLoginButtonEnabled => AuthValidationHelper.IsValidEmail(EmailText) && !string.IsNullOrEmpty(PasswordText);

        public bool IsResetPasswordButtonEnabled => AuthValidationHelper.IsValidEmail(EmailText);

        /// <summary>
        /// Joins the phone to the e-mail account; a wrong e-mail or password keeps the form open.
        /// </summary>
        public async Task LoginAsync()
        {
            // The checks are repeated here because the method can be invoked whatever the button
            // state, and Loading stops a second tap while a request runs.
            if (!IsLoginButtonEnabled || State == VisualState.Loading)
            {
                return;
            }

            // Set before the await, so a call that arrives during the request returns at the guard
            // above.
            State = VisualState.Loading;
            // The e-mail is trimmed before sending; the password is sent exactly as typed.
            var result = await _checkAccountInteractor.CheckAccount(EmailText.Trim(), PasswordText);
            if (result.IsFailure)
            {
                // Reset before any message is shown, so the form is usable again for a retry.
                State = VisualState.Normal;
                // A wrong e-mail or password gets its own text; other errors go to the shared
                // handler first and get the common text only if it declines.
                if (result.Error is IncorrectLoginOrPasswordError)
                {
                    _infoMessageService.ShowSnackbar("Неверный e-mail или пароль", SnackbarImage.Error);
                }
                else if (!_errorHandler.TryHandleError(result.Error))
                {
                    _infoMessageService.ShowSnackbar(CommonErrorText, SnackbarImage.Error);
                }

                return;
            }

            // State stays Loading through navigation, and NavigateAfterLogin sets it back.
            await NavigateAfterLogin();
        }

        public async Task LoginWithoutEmailAsync()
        {
            // Skipping needs no field values, only that no request is already running.
            if (State == VisualState.Loading)
            {
                return;
            }

            State = VisualState.Loading;
            await NavigateAfterLogin();
        }

        /// <summary>
        /// Sends a password reset link to the typed e-mail.
        /// </summary>
        public async Task OnRecoverPasswordClick()
        {
            // Needs only a valid e-mail and leaves State unchanged while the request runs.
            if (!IsResetPasswordButtonEnabled)
            {
                return;
            }

            var result = await _personalCabinetService.RecoverPassword(EmailText.Trim());
            if (result.IsSuccess)
            {
                _infoMessageService.ShowSnackbar("Ссылка для восстановления пароля отправлена на e-mail");
            }
            else if (result.Error is NonexistentEmailPasswordRecoveryError)
            {
                _infoMessageService.ShowSnackbar("Пользователь с таким e-mail не найден", SnackbarImage.Error);
            }
            else if (!_errorHandler.TryHandleError(result.Error))
            {
                _infoMessageService.ShowSnackbar(CommonErrorText, SnackbarImage.Error);
            }
        }

        /// <summary>
        /// A card not yet issued opens its rollout, a blocked card its screen; otherwise the user
        /// is logged in and greeted.
        /// </summary>
        private async Task NavigateAfterLogin()
        {
            // Called only after a successful check or a skip, so the card state decides where the
            // user goes next.
            var cardState = await _loyaltyCardManager.GetCardState();
            switch (cardState)
            {
                case LoyaltyCardState.NotRollout:
                    // Marked before the rollout opens.
                    _userContext.IsSignupWasShown = true;
                    _openCardRollout.OnNext(new SignUpViewModel.Parameter(false, true));
                    break;
                case LoyaltyCardState.Blocked:
                    _openCardBlocked.OnNext(Unit.Default);
                    break;
                default:
                    // LogIn runs only when the user is not yet authorized; the success message
                    // appears in both cases, with IsFirstTimeLogin read after any login.
                    if (!_userContext.Authorized)
                    {
                        await _userContext.LogIn();
                    }

                    _infoMessageService.ShowSuccessfulLogin(new SuccessfulLoginViewModel.Parameter(isFirstLogin: _userContext.IsFirstTimeLogin));
                    break;
            }

            // Reached after every branch, including the two navigation ones, so the screen is not
            // left in Loading when the user comes back to it.
            State = VisualState.Normal;
        }
    }
}
