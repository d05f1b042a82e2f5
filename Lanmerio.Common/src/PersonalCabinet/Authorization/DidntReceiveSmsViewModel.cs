/*
 * A sheet that lists what to check when no code arrives, with the phone from its Parameter
 * formatted into the message. Each tap on the close button emits one close request.
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;
using Lanmerio.Common.Base;
using Lanmerio.Common.Helpers;

namespace Lanmerio.Common.PersonalCabinet.Authorization
{
    /// <summary>
    /// The sheet with what to check when the confirmation code does not come.
    /// </summary>
    public class DidntReceiveSmsViewModel : ScreenViewModel
    {
        private readonly Parameter _parameter;
        private readonly Subject<Unit> _close = new Subject<Unit>();

        public DidntReceiveSmsViewModel(Parameter parameter)
        {
            _parameter = parameter;
        }

        public string Title => "Не приходит код?";

        public string Message =>
            $"Проверьте, что номер {PhoneHelper.FormatPhone(_parameter.Phone)} указан верно, телефон в сети и SMS не попадают в спам. "
            + "Код можно запросить повторно после окончания отсчёта.";

        public string CloseButtonTitle => "Понятно";

        /// <summary>
        /// Exposed directly rather than through Debounce(300), unlike the navigation commands of
        /// the other screens, so every tap reaches the view.
        /// </summary>
        public IObservable<Unit> CloseCommand => _close;

        public void OnCloseClicked() => _close.OnNext(Unit.Default);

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
