/*
 * Holds the fixed title and button text for the unavailable notice. Each Close call is pushed into
 * a subject, which CloseCommand subscribers receive through Debounce(300).
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.LanmerioPay.ViewModels
{
    public class LanmerioPayUnavailableViewModel : ScreenViewModel
    {
        private readonly Subject<Unit> _closeCommand = new Subject<Unit>();
        
        public string Title => "Счет Ашан Pay\nбольше не доступен.";

        public string ButtonName => "Понятно";
        
        public IObservable<Unit> CloseCommand => _closeCommand.Debounce(300);
        
        public void Close() => _closeCommand.OnNext(Unit.Default);
    }
}
