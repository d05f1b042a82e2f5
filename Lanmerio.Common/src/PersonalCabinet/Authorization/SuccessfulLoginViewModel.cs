/*
 * Runs the dialog shown after a login. Its title and message depend on whether this is a first
 * login and on the profile's first name. Proceed clears the first-time flag in the user context
 * and opens the home page. Only when the profile has the employee flag and the safe entrance
 * manager reports no safe entrance does it also emit on NavigateToAskForExtraSafeCommand.
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.SafeEntrance.Managers;

namespace Lanmerio.Common.PersonalCabinet.Authorization
{
    /// <summary>
    /// The dialog after a login. Proceeding opens the home page; an employee without a safe
    /// entrance is then asked to set one up.
    /// </summary>
    public class SuccessfulLoginViewModel : ScreenViewModel
    {
        private readonly Parameter _parameter;
        private readonly IUserContext _userContext;
        private readonly IInfoMessageService _infoMessageService;
        private readonly ISafeEntranceManager _safeEntranceManager;
        private readonly Subject<Unit> _navigateToAskForExtraSafe = new Subject<Unit>();

        public SuccessfulLoginViewModel(
            Parameter parameter,
            IUserContext userContext,
            IInfoMessageService infoMessageService,
            ISafeEntranceManager safeEntranceManager)
        {
            // A null parameter becomes the default one, so IsFirstLogin is false and the
            // welcome-back texts are shown.
            _parameter = parameter ?? new Parameter();
            _userContext = userContext;
            _infoMessageService = infoMessageService;
            _safeEntranceManager = safeEntranceManager;
        }

        public bool IsFirstLogin => _parameter.IsFirstLogin;

        public string PageTitle => "Вход";

        public string Title => IsFirstLogin
            ? $"Добро пожаловать{Name}!"
            : $"С возвращением{Name}!";

        public string Message => IsFirstLogin
            ? "Вы успешно вошли в приложение. Копите баллы и оформляйте заказы."
            : "Вы успешно вошли в свой аккаунт.";

        public string ButtonTitle => "Продолжить";

        public IObservable<Unit> NavigateToAskForExtraSafeCommand => _navigateToAskForExtraSafe;

        /// <summary>
        /// Adds a comma and a space before the name for the titles. FirstName "Anna" gives "С
        /// возвращением, Anna!". A missing profile or a blank name gives "С возвращением!" with no
        /// comma.
        /// </summary>
        private string Name => string.IsNullOrWhiteSpace(_userContext.Profile?.FirstName) ? string.Empty : ", " + _userContext.Profile.FirstName;

        public void Proceed()
        {
            // The next sign-in on this device is welcomed back.
            _userContext.IsFirstTimeLogin = false;
            _infoMessageService.ShowHomePage();
            // A null profile counts as not an employee, so the ask is skipped. The home page has
            // already been requested by this point.
            if (_userContext.Profile?.IsLanmerioEmployee == true && !_safeEntranceManager.IsSafeEntranceEnabled)
            {
                _navigateToAskForExtraSafe.OnNext(Unit.Default);
            }
        }

        public class Parameter
        {
            public Parameter(bool isFirstLogin = false)
            {
                IsFirstLogin = isFirstLogin;
            }

            public bool IsFirstLogin { get; }
        }
    }
}
