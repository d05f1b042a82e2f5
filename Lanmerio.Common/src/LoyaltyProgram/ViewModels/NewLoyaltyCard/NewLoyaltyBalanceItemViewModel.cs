/*
 * Backs a loyalty balance card. InitializeAsync fetches the balance, splits each amount into a
 * whole part and a two-digit fractional string, sets the empty flag, and may hand control to the
 * login manager for certain card statuses. It then fetches expiring points and writes MessageText
 * according to the control type. Refresh reruns that load, but only once an earlier run has
 * reached its end. Taps are pushed into subjects and published through debounced observables, and
 * each bindable property raises a change notification only when its value actually changes.
 */
using System;
using System.Globalization;
using System.Reactive;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Helpers;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Managers;
using Lanmerio.Common.LoyaltyProgram.Models;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.Authorization.Managers;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.NewLoyaltyCard
{
    public class NewLoyaltyBalanceItemViewModel : BaseItemViewModel
    {
        private readonly ILoyaltyManager _loyaltyManager;
        private readonly IUserContext _userContext;
        private readonly ILoginManager _loginManager;
        private readonly IAdminContext _adminContext;

        /// <summary>
        /// Set only when InitializeAsync runs to its end; an early return for a special card status
        /// leaves it false, so Refresh then does nothing.
        /// </summary>
        private bool _isInitialized;
        private bool _isRefreshing;
        private bool _IsBalanceEmpty;
        private bool _isMarksViewAvailable;
        private readonly Subject<Unit> _navigateToPointsExpiration = new Subject<Unit>();
        private BalanceControlType _balanceControlType = BalanceControlType.Balance;
        /// <summary>
        /// The dash placeholders stay visible until a balance load succeeds; a failed load never
        /// overwrites them, so after a refresh the last good values remain.
        /// </summary>
        private string _points = "-";
        private string _kopecks = "-";
        private string _express_points = "-";
        private string _express_kopecks = "-";
        private string _marks = "-";
        private string _messageText = "";
        private readonly Subject<Unit> _navigateToPurchaseHistory = new Subject<Unit>();
        private bool _trackAnalytics;

        public NewLoyaltyBalanceItemViewModel(
            ILoyaltyManager loyaltyManager,
            IUserContext userContext,
            IAdminContext adminContext,
            ILoginManager loginManager)
        {
            _loyaltyManager = loyaltyManager;
            _userContext = userContext;
            _adminContext = adminContext;
            _loginManager = loginManager;
        }

        /// <summary>
        /// Selects what InitializeAsync writes into MessageText: the last update time for Balance,
        /// or expiring points for Expiration.
        /// </summary>
        public BalanceControlType BalanceControlType
        {
            get => _balanceControlType;
            private set
            {
                if (_balanceControlType == value)
                    return;

                _balanceControlType = value;
                RaisePropertyChanged(nameof(BalanceControlType));
            }
        }
        
        public bool IsRefreshing
        {
            get => _isRefreshing;
            private set
            {
                if (_isRefreshing == value)
                    return;

                _isRefreshing = value;
                RaisePropertyChanged(nameof(IsRefreshing));
            }
        }

        public bool IsBalanceEmpty
        {
            get => _IsBalanceEmpty;
            private set
            {
                if (_IsBalanceEmpty == value)
                    return;

                _IsBalanceEmpty = value;
                RaisePropertyChanged(nameof(IsBalanceEmpty));
            }
        }
        
        public bool IsMarksViewAvailable
        {
            get => _isMarksViewAvailable;
            private set
            {
                if (_isMarksViewAvailable == value)
                    return;

                _isMarksViewAvailable = value;
                RaisePropertyChanged(nameof(IsMarksViewAvailable));
            }
        }

        public string PointsName => "Баллы";
        public string ExpressPointsName => "Экспресс";
        public string MarksName => "Марки";

        public string Points
        {
            get => _points;
            private set
            {
                if (string.Equals(_points, value, StringComparison.Ordinal))
                    return;

                _points = value;
                RaisePropertyChanged(nameof(Points));
            }
        }

        public string Kopecks
        {
            get => _kopecks;
            private set
            {
                if (string.Equals(_kopecks, value, StringComparison.Ordinal))
                    return;

                _kopecks = value;
                RaisePropertyChanged(nameof(Kopecks));
            }
        }
        
        public string ExpressPoints
        {
            get => _express_points;
            private set
            {
                if (string.Equals(_express_points, value, StringComparison.Ordinal))
                    return;

                _express_points = value;
                RaisePropertyChanged(nameof(ExpressPoints));
            }
        }

        public string ExpressKopecks
        {
            get => _express_kopecks;
            private set
            {
                if (string.Equals(_express_kopecks, value, StringComparison.Ordinal))
                    return;

                _express_kopecks = value;
                RaisePropertyChanged(nameof(ExpressKopecks));
            }
        }
        
        public string Marks
        {
            get => _marks;
            private set
            {
                if (string.Equals(_marks, value, StringComparison.Ordinal))
                    return;

                _marks = value;
                RaisePropertyChanged(nameof(Marks));
            }
        }

        public string MessageText
        {
            get => _messageText;
            private set
            {
                if (string.Equals(_messageText, value, StringComparison.Ordinal))
                    return;

                _messageText = value;
                RaisePropertyChanged(nameof(MessageText));
            }
        }

        /// <summary>
        /// Expression-bodied, so Debounce is applied to the shared subject again on every access of
        /// the property.
        /// </summary>
        public IObservable<Unit> NavigateToPointsExpirationCommand => _navigateToPointsExpiration.Debounce(300);

        public IObservable<Unit> NavigateToPurchaseHistoryCommand => _navigateToPurchaseHistory.Debounce(300);

        /// <summary>
        /// Only NavigateToPointsExpiration consults this flag; NavigateToPurchaseHistory reports
        /// its tap event unconditionally.
        /// </summary>
        public bool TrackAnalytics
        {
            get => _trackAnalytics;
            set
            {
                if (_trackAnalytics == value)
                    return;

                _trackAnalytics = value;
                RaisePropertyChanged(nameof(TrackAnalytics));
            }
        }

        public void NavigateToPurchaseHistory()
        {
            AppAnalytics.AppMetrica.TapLoyaltyOnScoreStatistic();
            _navigateToPurchaseHistory.OnNext(Unit.Default);
        }

        public void NavigateToPointsExpiration()
        {       
            if (TrackAnalytics)
                AppAnalytics.Firebase.ButtonClick("loyality_tap_on_score_statistic", null);
            
            _navigateToPointsExpiration.OnNext(Unit.Default);
        }
        
        /// <summary>
        /// The same timeout is passed to both manager calls; Refresh always uses the default.
        /// </summary>
        public async Task InitializeAsync(BalanceControlType balanceControlType, int timeout = 15)
        {
            // Set before the first await so bindings see the new type before the fetch completes.
            BalanceControlType = balanceControlType;
            // ConfigureAwait(true) resumes on the captured context, where the following setters
            // raise their change notifications.
            var result = await _loyaltyManager.GetBalanceAsync(timeout).ConfigureAwait(true);

            // A missing config or stamps section yields false; this is set whether or not the
            // balance loaded.
            IsMarksViewAvailable = _adminContext.AppConfig?.StampsConfig?.ShowStampsBalance ?? false;

            if (result.IsSuccess)
            {
                // Баллы
                Points = $"{(int)result.Value.PointsAmount}";
                // For 1234.5 the invariant format gives "1234.50", so Points becomes "1234" (the
                // int cast truncates) and Kopecks becomes "50"; the invariant culture guarantees
                // the dot the split relies on.
                Kopecks = result.Value.PointsAmount.ToString("0.00", CultureInfo.InvariantCulture)
                              .Split('.')[1] ??
                          "";
                // Экспресс-баллы
                ExpressPoints = $"{(int)result.Value.EPointsAmount}";
                ExpressKopecks = result.Value.EPointsAmount.ToString("0.00", CultureInfo.InvariantCulture)
                                     .Split('.')[1] ??
                                 "";
                // Марки
                Marks = $"{(int)result.Value.MarksAmount}";

          
                IsBalanceEmpty = result.Value.PointsAmount == decimal.Zero && result.Value.EPointsAmount == decimal.Zero;

                // For these statuses the login manager takes over and the method returns before
                // loading expiring points, setting the message or marking itself initialized; any
                // other status continues below.
                switch (result.Value.CardStatus)
                {
                    case LoyaltyCardStatus.PreOpen:
                    case LoyaltyCardStatus.LoyaltyRollout:
                        await _loginManager.ProceedLoyaltyRolloutCardOptions();
                        return;
                    case LoyaltyCardStatus.ClosedByFraud:
                        await _loginManager.OpenCardBlocked();
                        return;
                }
            }

            // Requested only after the balance call finishes, and also when that call failed.
            var pointsExpTask = _loyaltyManager.GetExpirationPointsAndDate(timeout);
            var pointsExpResult = await pointsExpTask.ConfigureAwait(true);
            // Обрабатываем сгорающие баллы
            if (pointsExpResult.IsSuccess && balanceControlType == BalanceControlType.Expiration)
            {
                var points = pointsExpResult.Value;

                // N2 and the date pattern follow the current culture's separators; each noun form
                // carries its own trailing space so it does not run into "до". If this load fails,
                // MessageText keeps its previous value under the Expiration type.
                MessageText =
                    $"Потратьте {points.Points:N2} {GrammarHelper.DeclineNoun(points.Points, "балл ", "балла ", "баллов ")}" +
                    $"до {points.ExpirationDate:dd.MM.yy}";
            }

            // Without a balance, the empty flag follows the expiration result, for both control types.
            if (!result.IsSuccess)
                IsBalanceEmpty = pointsExpResult.IsFailure;

            if (balanceControlType == BalanceControlType.Balance)
            {
                // The time comes from the user context, not from the result just fetched, so a
                // successful load can still show the failure text when no card or time is stored.
                var lastUpdate = _userContext.LoyaltyCard?.LastBalanceUpdateTime;

                // "dd MMMM" prints the month name in the current culture.
                MessageText = lastUpdate.HasValue
                    ? $"Баланс на {lastUpdate:HH:mm}, {lastUpdate:dd MMMM}"
                    : "Не удалось загрузить данные";
            }

            _isInitialized = true;
        }

        public async Task Refresh()
        {
            // There is nothing to refresh before a complete initialization; see _isInitialized.
            if (!_isInitialized)
                return;

            IsRefreshing = true;

            // Reuses the current control type with the default timeout; IsRefreshing is cleared
            // after the awaited load returns, including the early-return status paths.
            await InitializeAsync(BalanceControlType);

            IsRefreshing = false;
        }
    }
}
