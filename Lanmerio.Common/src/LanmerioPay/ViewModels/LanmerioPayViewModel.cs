/*
 * Backs the balance screen. On every resume it logs and reports the screen, fetches the available
 * balance, shows it with a timestamp and refreshes the cashback cache. Property setters raise
 * change notifications only when the value actually changes. Close and info-page requests leave
 * through debounced observables for the view to subscribe to. After loading, a zero cached balance
 * opens the unavailable popup and then requests closing the screen.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Base;
using Lanmerio.Common.Cashback;
using Lanmerio.Common.Cashback.Cache;
using Lanmerio.Common.Cashback.Models;
using Lanmerio.Common.Common;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.InfoPages;
using Lanmerio.Common.LoyaltyProgram.ViewModels;
using Lanmerio.Common.Logs;
using Lanmerio.Common.Navigation;
using Lanmerio.Common.LanmerioPay.Services;
using System.Reactive;
using System.Reactive.Subjects;

namespace Lanmerio.Common.LanmerioPay.ViewModels
{
    [RequiresAuthorization]
    public class LanmerioPayViewModel : ScreenViewModel
    {
        private readonly ICashbackManager _cashbackManager;
        private readonly ILogService _logService;
        private readonly ICashbackCacheService _cashbackCacheService;
        private readonly ILanmerioPayDialogManager _lanmerioPayDialogManager;
        /// <summary>
        /// Source for OnCloseCommand; it is fed only after the unavailable popup finishes.
        /// </summary>
        private readonly Subject<Unit> _closeCommand = new Subject<Unit>();
        /// <summary>
        /// Source for OpenInfoPageCommand; it is fed by the link action built in the constructor.
        /// </summary>
        private readonly Subject<InfoPageViewModel.Parameter> _openInfoPage = new Subject<InfoPageViewModel.Parameter>();
        
        /// <summary>
        /// Starts as InProgress and becomes Default once OnResumed has either loaded the balance or
        /// failed to.
        /// </summary>
        private VisualState _state = VisualState.InProgress;
        /// <summary>
        /// Placeholder shown before the first load and again after a failed fetch.
        /// </summary>
        private string _balance = "- ₽";
        private string _balanceTimeStampPresentation = string.Empty;
        private LinkedText _lanmerioPayInfoText;

        public LanmerioPayViewModel(ICashbackManager cashbackManager, ILogService logService, 
            ICashbackCacheService cashbackCacheService, ILanmerioPayDialogManager lanmerioPayDialogManager)
        {
            _cashbackManager = cashbackManager;
            _logService = logService;
            _cashbackCacheService = cashbackCacheService;
            _lanmerioPayDialogManager = lanmerioPayDialogManager;

            // Char 160 is a non-breaking space, so the link text does not wrap at that point.
            // Tapping the link pushes a memo parameter to OpenInfoPageCommand.
            LanmerioPayInfoText = new LinkedText(
                "{0}",
                "Памятка о дальнейшей работе сервиса" + ((char)160) + "АШАН Pay", () =>
                    {
                        _openInfoPage.OnNext(new InfoPageViewModel.Parameter(InfoType.LanmerioPayMemo));
                    });
        }

        public string Title => "АШАН Pay";

        public VisualState State
        {
            get => _state;
            private set
            {
                if (_state == value)
                    return;
                _state = value;
                RaisePropertyChanged(nameof(State));
            }
        }

        /// <summary>
        /// Баланс в кешбэке
        /// </summary>
        public string Balance
        {
            get => _balance;
            private set
            {
                if (String.Equals(_balance, value))
                    return;
                _balance = value;
                RaisePropertyChanged(nameof(Balance));
            }
        }

        /// <summary>
        /// Время обновления баланса
        /// </summary>
        public string BalanceTimeStampPresentation
        {
            get => _balanceTimeStampPresentation;
            private set
            {
                if (String.Equals(_balanceTimeStampPresentation, value))
                    return;
                _balanceTimeStampPresentation = value;
                RaisePropertyChanged(nameof(BalanceTimeStampPresentation));
            }
        }
        
        /// <summary>
        /// Условия начисления кешбэка и ссылка на страницу с информацией
        /// </summary>
        public LinkedText LanmerioPayInfoText
        {
            get => _lanmerioPayInfoText;
            private set
            {
                if (Equals(_lanmerioPayInfoText, value))
                    return;
                _lanmerioPayInfoText = value;
                RaisePropertyChanged(nameof(LanmerioPayInfoText));
            }
        }

        public IObservable<Unit> OnCloseCommand => _closeCommand.Debounce(300);

        public IObservable<InfoPageViewModel.Parameter> OpenInfoPageCommand => _openInfoPage.Debounce(300);

        /// <summary>
        /// Runs on every resume, so each return to the screen fetches the balance again and may
        /// show the popup again.
        /// </summary>
        public override async Task OnResumed()
        {
            await base.OnResumed();
            AppAnalytics.Firebase.Screen("loyalty_cashback");

            _logService.LogInfo("CashbackViewModel", "Открыт экран кешбэка", LogType.UserAction, SystemType.MobileApp);

            // The balance is awaited before State changes, so the screen stays InProgress for the
            // whole request.
            var balanceResult = await _cashbackManager.GetAwailableBalanceAsync();
            if (balanceResult.IsSuccess)
            {
                // A successful result with a null Value still renders, with an empty amount before
                // the currency sign.
                Balance = $"{balanceResult.Value?.Amount} ₽";
                // The timestamp is the local time of the successful fetch, and the month name
                // comes from the current culture.
                BalanceTimeStampPresentation = $"Баланс на {DateTime.Now:HH:mm}, {DateTime.Now:d MMMM}";
                // Only a successful fetch refreshes the cache; a failure leaves the earlier cached
                // balance in place.
                await _cashbackCacheService.UpdateAsync(balanceResult.Value);
            }
            else
            {
                // Restores the same placeholder the field starts with, so a stale amount from an
                // earlier resume is not kept.
                Balance = "- ₽";
                BalanceTimeStampPresentation = "Баланс временно недоступен";
            }

            State = VisualState.Default;

            // Checks the cache rather than balanceResult. After a failed fetch, the decision rests
            // on whatever the cache held before. The close request is sent only after the popup
            // task completes.
            if(_cashbackCacheService.CashbackBalance.GetValueOrDefault() == 0)
            {
                await _lanmerioPayDialogManager.OpenLanmerioPayUnavailablePopup();
                _closeCommand.OnNext(Unit.Default);
                return;
            }
        }
    }
}
