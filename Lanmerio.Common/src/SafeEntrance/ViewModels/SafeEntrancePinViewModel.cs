using System;
using System.Reactive;
using System.Reactive.Subjects;
using Lanmerio.Common.Base;
using Lanmerio.Common.SafeEntrance.Managers;

namespace Lanmerio.Common.SafeEntrance.ViewModels
{
    /// <summary>
    /// The safe entrance's PIN: set (typed twice, then the safe entrance is on) or entered on
    /// start (checked against the one kept). A wrong or mismatched PIN is refused with a message
    /// and the field is emptied; once done the page's flow goes on.
    /// </summary>
    public class SafeEntrancePinViewModel : ScreenViewModel
    {
        private readonly Parameter _parameter;
        private readonly ISafeEntranceManager _safeEntranceManager;
        private readonly Subject<Unit> _finished = new Subject<Unit>();
        private readonly Subject<Unit> _resetPin = new Subject<Unit>();

        private string _firstPin;
        private string _message;
        private string _errorText = string.Empty;

        public SafeEntrancePinViewModel(Parameter parameter, ISafeEntranceManager safeEntranceManager)
        {
            _parameter = parameter ?? new Parameter();
            _safeEntranceManager = safeEntranceManager;
            _message = _parameter.IsSetting ? "Придумайте код из 4 цифр" : "Введите код для входа";
        }

        protected override string ScreenName => _parameter.IsSetting ? "SafeEntranceSetPin" : "SafeEntranceEnterPin";

        public string Title => "Безопасный вход";

        public string Message
        {
            get => _message;
            private set => SetProperty(ref _message, value);
        }

        public string ErrorText
        {
            get => _errorText;
            private set => SetProperty(ref _errorText, value);
        }

        /// <summary>
        /// The PIN is set, or the right one entered.
        /// </summary>
        public IObservable<Unit> FinishedCommand => _finished;

        /// <summary>
        /// The field is emptied for the next PIN.
        /// </summary>
        public IObservable<Unit> ResetPinCommand => _resetPin;

        public void OnPinEntered(string pin)
        {
            if (!_parameter.IsSetting)
            {
                if (_safeEntranceManager.CheckPin(pin))
                {
                    _finished.OnNext(Unit.Default);
                    return;
                }

                Refuse("Неверный код. Попробуйте еще раз");
                return;
            }

            if (_firstPin == null)
            {
                _firstPin = pin;
                ErrorText = string.Empty;
                Message = "Повторите код";
                _resetPin.OnNext(Unit.Default);
                return;
            }

            if (_firstPin != pin)
            {
                _firstPin = null;
                Message = "Придумайте код из 4 цифр";
                Refuse("Коды не совпадают");
                return;
            }

            _safeEntranceManager.SetPin(pin);
            _safeEntranceManager.IsSafeEntranceEnabled = true;
            _finished.OnNext(Unit.Default);
        }

        private void Refuse(string message)
        {
            ErrorText = message;
            _resetPin.OnNext(Unit.Default);
        }

        public class Parameter
        {
            public Parameter(bool isSetting = false)
            {
                IsSetting = isSetting;
            }

            public bool IsSetting { get; }
        }
    }
}
