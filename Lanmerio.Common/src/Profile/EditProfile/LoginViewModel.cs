/*
 * Runs the e-mail and password sign-in. The two text properties drive IsLoginEnabled, and Login
 * checks the account through CheckAccountInteractor. The outcome becomes either the
 * successful-login dialog or a snackbar. State serves both as the busy flag the view binds to and
 * as the guard against a second Login while one is running. In phone mode, Start at once sends the
 * same Auth-state request that the phone button sends.
 */
using System;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.Authorization;
using Lanmerio.Common.PersonalCabinet.Errors;
using Lanmerio.Common.PersonalCabinet.Interactors;

namespace Lanmerio.Common.Profile.EditProfile
{
    /// <summary>
    /// Login with an e-mail and password; with EnterBy.Phone it hands over to the phone sign-in.
    /// </summary>
    public class LoginViewModel : ScreenViewModel
    {
        public enum VisualState { Default, InProgress }

        private readonly Parameter _parameter;
        private readonly CheckAccountInteractor _checkAccountInteractor;
        private readonly DefaultPersonalCabinetErrorHandler _errorHandler;
        private readonly IInfoMessageService _infoMessageService;
        private readonly IUserContext _userContext;
        /// <summary>
        /// A hot subject, so a request emitted before the view subscribes to OpenPhoneLoginCommand
        /// is lost, including the one that Start sends in phone mode.
        /// </summary>
        private readonly Subject<AuthOrRegisterViewModel.Parameter> _openPhoneLogin = new Subject<AuthOrRegisterViewModel.Parameter>();
        private VisualState _state;
        private string _emailText;
        private string _passwordText = string.Empty;

        public LoginViewModel(
            Parameter parameter,
            CheckAccountInteractor checkAccountInteractor,
            DefaultPersonalCabinetErrorHandler errorHandler,
            IInfoMessageService infoMessageService,
            IUserContext userContext)
        {
            // A null parameter falls back to e-mail mode with no preset address.
            _parameter = parameter ?? new Parameter(EnterBy.Email);
            _checkAccountInteractor = checkAccountInteractor;
            _errorHandler = errorHandler;
            _infoMessageService = infoMessageService;
            _userContext = userContext;
            _emailText = _parameter.Email ?? string.Empty;
        }

        public EnterBy EnterBy => _parameter.EnterBy;

        public VisualState State
        {
            get => _state;
            private set => SetProperty(ref _state, value);
        }

        public string Title => "Вход по e-mail";

        public string EmailPlaceholder => "E-mail";

        public string PasswordPlaceholder => "Пароль";

        public string LoginButtonTitle => "Войти";

        public string LoginByPhoneTitle => "Войти по номеру телефона";

        public string EmailText
        {
            get => _emailText;
            set
            {
                // Null is stored as an empty string, so Trim and the validation never see null.
                // IsLoginEnabled is re-announced only when SetProperty reports a change.
                if (SetProperty(ref _emailText, value ?? string.Empty))
                {
                    RaisePropertyChanged(nameof(IsLoginEnabled));
                }
            }
        }

        public string PasswordText
        {
            get => _passwordText;
            set
            {
                if (SetProperty(ref _passwordText, value ?? string.Empty))
                {
                    RaisePropertyChanged(nameof(IsLoginEnabled));
                }
            }
        }

        /// <summary>
        /// Needs an e-mail that AuthValidationHelper accepts and any non-empty password; a password
        /// of only spaces still counts.
        /// </summary>
        public bool IsLoginEnabled => AuthValidationHelper.IsValidEmail(EmailText) && !string.IsNullOrEmpty(PasswordText);

        public IObservable<AuthOrRegisterViewModel.Parameter> OpenPhoneLoginCommand => _openPhoneLogin.Debounce(300);

        public override async Task Start()
        {
            await base.Start();
            if (EnterBy == EnterBy.Phone)
            {
                OnLoginByPhoneClicked();
            }
        }

        public void OnLoginByPhoneClicked() =>
            _openPhoneLogin.OnNext(new AuthOrRegisterViewModel.Parameter(AuthOrRegisterViewModel.VisualState.Auth));

        public async Task Login()
        {
            // Returns silently when the form is invalid or a check is already running, so a double
            // tap sends only one request.
            if (!IsLoginEnabled || State == VisualState.InProgress)
            {
                return;
            }

            State = VisualState.InProgress;
            // Only the e-mail is trimmed; the password is sent exactly as typed.
            var result = await _checkAccountInteractor.CheckAccount(EmailText.Trim(), PasswordText);
            // The busy state ends before the outcome is handled, so the form is usable again under
            // the snackbar or dialog.
            State = VisualState.Default;

            if (result.IsSuccess)
            {
                // The first-time flag is read now, before the dialog's Proceed clears it.
                _infoMessageService.ShowSuccessfulLogin(new SuccessfulLoginViewModel.Parameter(_userContext.IsFirstTimeLogin));
                return;
            }

            // Wrong credentials get their own message and bypass the shared error handler.
            if (result.Error is IncorrectLoginOrPasswordError)
            {
                _infoMessageService.ShowSnackbar("Неверный e-mail или пароль", SnackbarImage.Error);
            }
            else if (!_errorHandler.TryHandleError(result.Error))
            {
                // Reached only when the shared handler declines the error, so every failure shows
                // some message.
                _infoMessageService.ShowSnackbar("Произошла ошибка. Пожалуйста, повторите попытку позже.", SnackbarImage.Error);
            }
        }

        public class Parameter
        {
            public Parameter(EnterBy enterBy, string email = null)
            {
                EnterBy = enterBy;
                Email = email;
            }

            public EnterBy EnterBy { get; }

            public string Email { get; }
        }
    }
}
