/*
 * Handles a phone that was confirmed but has no account. Register saves the phone's L80 token from
 * the credentials, when one is present, through the token service, then asks the view to open
 * sign-up as a new registration triggered by loyalty. The other button returns to phone entry in
 * Auth mode. Both requests are emitted on subjects that the view reads through Debounce(300).
 */
using System;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Helpers;
using Lanmerio.Common.PersonalCabinet.DomainModels;

namespace Lanmerio.Common.PersonalCabinet.Authorization
{
    /// <summary>
    /// Shown when a phone being logged in with has no account: register with the confirmed
    /// number, or try another one.
    /// </summary>
    public class PhoneNotFoundViewModel : ScreenViewModel
    {
        private readonly Parameter _parameter;
        private readonly ITokenService _tokenService;
        private readonly Subject<SignUpViewModel.Parameter> _openSignUp = new Subject<SignUpViewModel.Parameter>();
        private readonly Subject<AuthOrRegisterViewModel.Parameter> _openAuthOrRegister = new Subject<AuthOrRegisterViewModel.Parameter>();

        public PhoneNotFoundViewModel(Parameter parameter, ITokenService tokenService)
        {
            _parameter = parameter;
            _tokenService = tokenService;
        }

        public string Title => "Аккаунт не найден";

        /// <summary>
        /// Credentionals is the confirmed phone's data; only its Phone is shown here, formatted.
        /// </summary>
        public string Message => $"Номер {PhoneHelper.FormatPhone(_parameter.Credentionals.Phone)} не зарегистрирован. Зарегистрируйтесь, чтобы копить баллы и оформлять заказы.";

        public string RegisterButtonTitle => "Зарегистрироваться";

        public string AnotherPhoneButtonTitle => "Указать другой номер";

        public IObservable<SignUpViewModel.Parameter> OpenSignUpCommand => _openSignUp.Debounce(300);

        public IObservable<AuthOrRegisterViewModel.Parameter> OpenAuthOrRegisterCommand => _openAuthOrRegister.Debounce(300);

        /// <summary>
        /// The confirmed phone's token is kept, so sign-up goes on without another code.
        /// </summary>
        public async Task OnRegisterClicked()
        {
            var token = _parameter.Credentionals.PhoneToken80;
            // A null or empty token is not saved, but sign-up still opens; RequestExecutor takes
            // L80 tokens only from SavedToken80 and never fetches them.
            if (!string.IsNullOrEmpty(token))
            {
                await _tokenService.SaveToken(new TokenModel(token, TokenLevel.L80));
            }

            // Emitted only after the save has finished, so sign-up does not start before the token
            // is stored.
            _openSignUp.OnNext(new SignUpViewModel.Parameter(isNewRegistration: true, isLoyaltyTrigger: true));
        }

        /// <summary>
        /// Auth mode hides the register button on the entry screen, so the user picks a number to
        /// log in with.
        /// </summary>
        public void OnAnotherPhoneClicked() =>
            _openAuthOrRegister.OnNext(new AuthOrRegisterViewModel.Parameter(AuthOrRegisterViewModel.VisualState.Auth));

        public class Parameter
        {
            public Parameter(UserPhoneCredentionals credentionals)
            {
                Credentionals = credentionals;
            }

            public UserPhoneCredentionals Credentionals { get; }
        }
    }
}
