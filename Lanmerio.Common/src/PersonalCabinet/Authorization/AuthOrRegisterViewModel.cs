/*
 * Runs the phone entry screen that starts login or registration by code. The mode comes from the
 * Parameter, or Default when there is none, and fixes the title and whether the register button
 * shows. Start fills in the last saved phone when the field is still empty. Both code buttons
 * reduce the typed phone to digits, require exactly 11 of them, save them to the authorization
 * cache and emit a verify-pin request that records whether it came from login or register. E-mail
 * login is a separate path with no phone check.
 */
using System;
using Lanmerio.Common.Extensions;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Helpers;
using Lanmerio.Common.PersonalCabinet.Interactors;
using Lanmerio.Common.Profile.EditProfile;

namespace Lanmerio.Common.PersonalCabinet.Authorization
{
    /// <summary>
    /// The start of sign-in: the phone number, then a code for logging in or for a new account.
    /// Auth opens it in login mode; Default offers both.
    /// </summary>
    public class AuthOrRegisterViewModel : ScreenViewModel
    {
        public enum VisualState { Default, Auth }

        private readonly AuthorizationCacheInteractor _authorizationCacheInteractor;
        private readonly Subject<VerifyPinViewModel.Parameter> _openVerifyPin = new Subject<VerifyPinViewModel.Parameter>();
        private readonly Subject<LoginViewModel.Parameter> _openLoginByEmail = new Subject<LoginViewModel.Parameter>();
        private string _phoneText = string.Empty;

        public AuthOrRegisterViewModel(Parameter parameter, AuthorizationCacheInteractor authorizationCacheInteractor)
        {
            // A null parameter gives Default, the mode that offers registration.
            State = parameter?.State ?? VisualState.Default;
            _authorizationCacheInteractor = authorizationCacheInteractor;
        }

        /// <summary>
        /// Get-only, so the mode cannot change while the screen exists.
        /// </summary>
        public VisualState State { get; }

        public string Title => State == VisualState.Auth ? "Вход" : "Вход или регистрация";

        public string PhonePlaceholder => "Телефон";

        public string PhoneMask => PersonalCabinetConstants.PhoneMask;

        public string LoginButtonTitle => "Войти";

        public string RegisterButtonTitle => "Зарегистрироваться";

        public string LoginByEmailTitle => "Войти по e-mail";

        public bool IsRegisterVisible => State == VisualState.Default;

        public string PhoneText
        {
            get => _phoneText;
            set
            {
                if (SetProperty(ref _phoneText, value ?? string.Empty))
                {
                    // IsPhoneValid is computed from the text, so it is raised again whenever the
                    // text changes.
                    RaisePropertyChanged(nameof(IsPhoneValid));
                }
            }
        }

        /// <summary>
        /// The text goes through TryFix, then its digits are counted; any count other than 11 is
        /// invalid.
        /// </summary>
        public bool IsPhoneValid => PhoneHelper.GetPhoneDigits(PhoneHelper.TryFix(PhoneText)).Length == 11;

        public IObservable<VerifyPinViewModel.Parameter> OpenVerifyPinCommand => _openVerifyPin.Debounce(300);

        public IObservable<LoginViewModel.Parameter> OpenLoginByEmailCommand => _openLoginByEmail.Debounce(300);

        public override async Task Start()
        {
            await base.Start();
            var phone = await _authorizationCacheInteractor.GetPhone();
            // The cached phone is used only when nothing has been typed and the cache holds a
            // value, so text entered before Start finishes is kept.
            if (string.IsNullOrEmpty(PhoneText) && !string.IsNullOrEmpty(phone))
            {
                PhoneText = phone;
            }
        }

        public Task OnLoginClicked() => OpenVerifyPin(VerifyPinViewModel.CameFrom.Login);

        public Task OnRegisterClicked() => OpenVerifyPin(VerifyPinViewModel.CameFrom.Register);

        /// <summary>
        /// Needs no valid phone; the e-mail screen is opened in e-mail entry mode.
        /// </summary>
        public void OnLoginByEmailClicked() => _openLoginByEmail.OnNext(new LoginViewModel.Parameter(EnterBy.Email));

        private async Task OpenVerifyPin(VerifyPinViewModel.CameFrom source)
        {
            // Checked again because the buttons can invoke this while the phone is invalid.
            if (!IsPhoneValid)
            {
                return;
            }

            // The same normalisation as IsPhoneValid, so the saved digits are the ones that passed
            // the check.
            var phone = PhoneHelper.GetPhoneDigits(PhoneHelper.TryFix(PhoneText));
            // Saved before navigating, so the next Start of this screen can fill the field from
            // the cache.
            await _authorizationCacheInteractor.SavePhone(phone);
            _openVerifyPin.OnNext(new VerifyPinViewModel.Parameter(source, phone));
        }

        public class Parameter
        {
            public Parameter(VisualState state)
            {
                State = state;
            }

            public VisualState State { get; }
        }
    }
}
