/*
 * Screen view model that offers to protect the app with a PIN. It exposes fixed texts for the view
 * and two observables fed by the button handlers. The set-PIN handler emits a
 * SafeEntrancePinViewModel parameter with isSetting true, and the skip handler emits Unit.
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;
using Lanmerio.Common.Base;

namespace Lanmerio.Common.SafeEntrance.ViewModels
{
    /// <summary>
    /// The offer to turn on the safe entrance: set a PIN, or go on without it for now.
    /// </summary>
    public class SafeEntranceAskForDeviceSecurityViewModel : ScreenViewModel
    {
        /// <summary>
        /// Plain subjects keep no history, so a click made before anyone subscribes is lost.
        /// </summary>
        private readonly Subject<SafeEntrancePinViewModel.Parameter> _openSetPin = new Subject<SafeEntrancePinViewModel.Parameter>();
        private readonly Subject<Unit> _skip = new Subject<Unit>();

        protected override string ScreenName => "SafeEntranceAskForDeviceSecurity";

        public string Title => "Безопасный вход";

        public string Message => "Защитите приложение кодом: он будет запрашиваться при каждом входе.";

        public string SetPinButtonTitle => "Установить код";

        public string SkipButtonTitle => "Не сейчас";

        public IObservable<SafeEntrancePinViewModel.Parameter> OpenSetPinCommand => _openSetPin;

        public IObservable<Unit> SkipCommand => _skip;

        public void OnSetPinClicked() => _openSetPin.OnNext(new SafeEntrancePinViewModel.Parameter(isSetting: true));

        public void OnSkipClicked() => _skip.OnNext(Unit.Default);
    }
}
