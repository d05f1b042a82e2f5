/*
 * Backs a registration warning popup that holds fixed texts and turns its two button taps into
 * debounced streams. A caller subscribes to those streams to continue or exit registration.
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.Triggers
{
    public class LoyaltyRegisterWarningViewModel : ScreenViewModel
    {
        /// <summary>
        /// The tap methods push into these subjects. Only the Debounce(300) wrappers are public,
        /// and each read of a wrapper builds a new sequence.
        /// </summary>
        private readonly Subject<Unit> _continueRegistration = new Subject<Unit>();
        private readonly Subject<Unit> _exitRegistration = new Subject<Unit>();

        public LoyaltyRegisterWarningViewModel(){}

        public string Title => "Регистрация";
        public string SubTitle => "Вы уверены? \n Регистрация займет всего пару минут!";
        public string Description => "Всего пара минут и несколько кликов — \nи возможность экономить на покупках уже у вас в кармане!";
        public string ExitButtonTitle => "Выйти";
        public string ContinueRegistrationButtonTitle => "Продолжить регистрацию";

        public IObservable<Unit> ContinueRegistrationCommand => _continueRegistration.Debounce(300);
        public IObservable<Unit> ExitCommand => _exitRegistration.Debounce(300);

        /// <summary>
        /// These methods only emit. Any navigation is left to whoever subscribes to the commands.
        /// </summary>
        public void ContinueRegistration() => _continueRegistration.OnNext(Unit.Default);
        public void Exit() => _exitRegistration.OnNext(Unit.Default);
    }
}
