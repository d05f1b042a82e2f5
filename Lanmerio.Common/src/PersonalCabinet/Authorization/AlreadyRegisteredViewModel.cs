/*
 * Both buttons lead back to the phone entry screen: login opens it in Auth mode, and another
 * number opens it in Default mode. Each request is pushed into one subject, which the view
 * observes through Debounce(300).
 */
using System;
using System.Reactive.Subjects;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Helpers;

namespace Lanmerio.Common.PersonalCabinet.Authorization
{
    /// <summary>
    /// Shown when a phone being registered already has an account: log in with it, or register
    /// another number.
    /// </summary>
    public class AlreadyRegisteredViewModel : ScreenViewModel
    {
        private readonly Parameter _parameter;
        private readonly Subject<AuthOrRegisterViewModel.Parameter> _openAuthOrRegister = new Subject<AuthOrRegisterViewModel.Parameter>();

        public AlreadyRegisteredViewModel(Parameter parameter)
        {
            _parameter = parameter;
        }

        public string Title => "Номер уже зарегистрирован";

        /// <summary>
        /// The raw phone from the Parameter is formatted by PhoneHelper.FormatPhone for display
        /// only.
        /// </summary>
        public string Message => $"Аккаунт с номером {PhoneHelper.FormatPhone(_parameter.Phone)} уже существует. Войдите в него или укажите другой номер.";

        public string LoginButtonTitle => "Войти";

        public string AnotherPhoneButtonTitle => "Указать другой номер";

        public IObservable<AuthOrRegisterViewModel.Parameter> OpenAuthOrRegisterCommand => _openAuthOrRegister.Debounce(300);

        /// <summary>
        /// Auth mode shows the entry screen as login only, with its register button hidden.
        /// </summary>
        public void OnLoginClicked() =>
            _openAuthOrRegister.OnNext(new AuthOrRegisterViewModel.Parameter(AuthOrRegisterViewModel.VisualState.Auth));

        /// <summary>
        /// Default mode offers both login and registration, so a new number can be registered.
        /// </summary>
        public void OnAnotherPhoneClicked() =>
            _openAuthOrRegister.OnNext(new AuthOrRegisterViewModel.Parameter(AuthOrRegisterViewModel.VisualState.Default));

        public class Parameter
        {
            public Parameter(string phone)
            {
                Phone = phone;
            }

            public string Phone { get; }
        }
    }
}
