/*
 * Lets a user whose confirmed phone already belongs to another account choose between logging in
 * with that phone and entering another number. Both click handlers push an
 * AuthOrRegisterViewModel.Parameter into one subject, in Auth or Default state, and the view
 * receives it only through OpenAuthOrRegisterCommand after Debounce(300).
 */
using System;
using System.Reactive.Subjects;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Helpers;

namespace Lanmerio.Common.PersonalCabinet.Authorization
{
    /// <summary>
    /// Shown when the phone confirmed for an e-mail account belongs to another account: log in
    /// with that phone's account, or confirm another number for the e-mail.
    /// </summary>
    public class ReattachAccountViewModel : ScreenViewModel
    {
        private readonly Parameter _parameter;
        /// <summary>
        /// A hot subject, so a choice made while nothing is subscribed to OpenAuthOrRegisterCommand
        /// is not kept for later subscribers.
        /// </summary>
        private readonly Subject<AuthOrRegisterViewModel.Parameter> _openAuthOrRegister = new Subject<AuthOrRegisterViewModel.Parameter>();

        public ReattachAccountViewModel(Parameter parameter)
        {
            // The parameter must not be null, because Message reads it without a check.
            _parameter = parameter;
        }

        public string Title => "Номер привязан к другому аккаунту";

        public string Message =>
            $"Номер {PhoneHelper.FormatPhone(_parameter.PhoneCredentionals?.Phone)} уже используется в другом аккаунте"
            + (string.IsNullOrEmpty(_parameter.EmailCredentionals?.Email) ? "." : $", не в аккаунте {_parameter.EmailCredentionals.Email}.");

        public string LoginByPhoneButtonTitle => "Войти по номеру";

        public string AnotherPhoneButtonTitle => "Указать другой номер";

        public IObservable<AuthOrRegisterViewModel.Parameter> OpenAuthOrRegisterCommand => _openAuthOrRegister.Debounce(300);

        public void OnLoginByPhoneClicked() =>
            _openAuthOrRegister.OnNext(new AuthOrRegisterViewModel.Parameter(AuthOrRegisterViewModel.VisualState.Auth));

        public void OnAnotherPhoneClicked() =>
            _openAuthOrRegister.OnNext(new AuthOrRegisterViewModel.Parameter(AuthOrRegisterViewModel.VisualState.Default));

        public class Parameter
        {
            public Parameter(UserPhoneCredentionals phoneCredentionals, UserEmailCredentionals emailCredentionals)
            {
                PhoneCredentionals = phoneCredentionals;
                EmailCredentionals = emailCredentionals;
            }

            public UserPhoneCredentionals PhoneCredentionals { get; }

            public UserEmailCredentionals EmailCredentionals { get; }
        }
    }
}
