/*
 * Loads and shows when a loyalty card's points expire, next to a balance card that is loaded in
 * the same pass. Start awaits the base start and then LoadData. LoadData sets InProgress, fetches
 * the balance and the expiration history in parallel, then ends in Error with translated texts, in
 * Empty, or in Default with the rows in ItemsCollection. Retry goes through a debounced subject
 * into the same LoadData. State and the error texts notify the view only when their value actually
 * changes.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram.ViewModels.Abstract;
using Lanmerio.Common.LoyaltyProgram.ViewModels.NewLoyaltyCard;
using Lanmerio.Common.LoyaltyProgram.ViewModels.PointsExpiration.DataProviders;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.PointsExpiration
{
    /// <summary>
    /// Expiration feed: month headers, day headers and point rows, with empty, error and retry
    /// states.
    /// </summary>
    public class
        LoyaltyCardPointsExpirationViewModel : FeedViewModel<FeedItemViewModel>
    {
        /// <summary>
        /// Returns a result with IsFailure, Error and Value, and Value holds the feed items
        /// LoadData adds.
        /// </summary>
        private readonly ILoyaltyExpirationPointsDataProvider _expirationPointsDataProvider;
        /// <summary>
        /// Set from the concrete default translator passed to the constructor, and used only to
        /// turn a history error into a title and description pair.
        /// </summary>
        private readonly IErrorTranslator _errorTranslator;
        /// <summary>
        /// Fed only by Retry, and each signal is debounced before it reaches LoadData.
        /// </summary>
        private readonly Subject<Unit> _onRetry = new Subject<Unit>();
        /// <summary>
        /// Starts in InProgress so the first frame shows loading before Start runs.
        /// </summary>
        private VisualState _state = VisualState.InProgress;
        /// <summary>
        /// Only the error branch of LoadData writes these, so later successful loads do not reset
        /// them.
        /// </summary>
        private string _errorTitle = "";
        private string _errorDescription = "";

        public LoyaltyCardPointsExpirationViewModel(
            ILoyaltyExpirationPointsDataProvider expirationPointsDataProvider,
            NewLoyaltyBalanceItemViewModel newLoyaltyCardBalanceItemViewModel,
            DefaultErrorTranslator defaultErrorTranslator)
        {
            _expirationPointsDataProvider = expirationPointsDataProvider;
            _errorTranslator = defaultErrorTranslator;
            NewLoyaltyCardBalanceItemViewModel = newLoyaltyCardBalanceItemViewModel;

            // Retry taps are debounced so repeated taps cannot start overlapping loads; the
            // subscription ends with CloseDisposable.
            _onRetry
                .PerformDebouncingTask(LoadData)
                .Subscribe()
                .AddTo(CloseDisposable);
        }

        public VisualState State
        {
            get => _state;
            private set
            {
                // A repeated InProgress during a retry sends no change notification.
                if (_state == value)
                    return;

                _state = value;

                RaisePropertyChanged();
            }
        }

        public string EmptyTitle => "Пока вы не накопили ни одного балла ;(";

        public string EmptyDescription => "Пора это исправить — вперед за покупками!";

        public string ErrorTitle
        {
            get => _errorTitle;
            private set
            {
                // Uses a culture-sensitive comparison, and an equal value skips the notification.
                if (string.Equals(_errorTitle, value, StringComparison.CurrentCulture))
                    return;

                _errorTitle = value;

                RaisePropertyChanged();
            }
        }

        public string ErrorDescription
        {
            get => _errorDescription;
            private set
            {
                if (string.Equals(_errorDescription, value, StringComparison.CurrentCulture))
                    return;

                _errorDescription = value;

                RaisePropertyChanged();
            }
        }

        public string RetryButtonText => "Повторить";

        public string ScreenTitle => "Срок действия баллов";

        public string BasicPointsText => "Базовые баллы";
        public string ExpressPointsText => "Экспресс-баллы";
        public string HintText => "Следите за балансом. Успейте потратить баллы.";

        /// <summary>
        /// Empty means the history loaded but held no items, and Error means the history request
        /// failed.
        /// </summary>
        public enum VisualState
        {
            Default,
            Error,
            Empty,
            InProgress
        }

        /// <summary>
        /// Fixed at construction and re-initialized for the Balance control type on every LoadData.
        /// </summary>
        public NewLoyaltyBalanceItemViewModel NewLoyaltyCardBalanceItemViewModel { get; }

        #region async overrides

        public override async Task Start()
        {
            // The base start is awaited first, so loading begins only after it finishes.
            await base.Start();
            await LoadData();
        }

        private async Task LoadData()
        {
            State = VisualState.InProgress;

            // Both requests start before the await so they run in parallel; only a history failure
            // changes the screen state.
            var loadBalanceDataTask = NewLoyaltyCardBalanceItemViewModel.InitializeAsync(BalanceControlType.Balance);
            var loadBalanceHistoryTask = _expirationPointsDataProvider.GetHistoryAsync();

            // Only the history result is checked after this await, not the balance task's result.
            await Task.WhenAll(loadBalanceDataTask, loadBalanceHistoryTask);

            if (loadBalanceHistoryTask.Result.IsFailure)
            {
                // The early return leaves ItemsCollection untouched, so rows from an earlier load
                // stay behind the error state.
                State = VisualState.Error;
                (ErrorTitle, ErrorDescription) =
                    _errorTranslator.Translate(loadBalanceHistoryTask.Result.Error);
                return;
            }

            // Clearing here removes rows left from an earlier successful load.
            if (!loadBalanceHistoryTask.Result.Value.Any())
            {
                State = VisualState.Empty;
                ItemsCollection.Clear();
                IsDataLoaded = true;
                // IsEmpty is raised by name because the collection changed without a direct
                // property setter.
                RaisePropertyChanged(nameof(IsEmpty));
                return;
            }

            // AddRange appends, so clearing first keeps a retry after a successful load from
            // duplicating rows.
            ItemsCollection.Clear();
            ItemsCollection.AddRange(loadBalanceHistoryTask.Result.Value);

            IsDataLoaded = true;
            RaisePropertyChanged(nameof(IsEmpty));

            // State is set last so the view switches to Default only after the rows and flags are
            // in place.
            State = VisualState.Default;
        }
        
        #endregion async overrides

        public void Retry()
        {
            // The button calls this method and never calls LoadData directly, so taps pass through
            // the debouncing set up in the constructor.
            _onRetry.OnNext(Unit.Default);
        }
    }
}
