/*
 * Builds the loyalty history screen. Load fetches purchases and delayed points in parallel, joins
 * delayed points onto matching purchases, sorts them newest first and keeps them in _purchases.
 * Fill then rebuilds the feed from that list for the active filter, starting with the header and
 * adding a date row before each day's operations. Choosing a filter only calls Fill again, so no
 * request is made, and tapping an order or purchase opens its details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Managers;
using Lanmerio.Common.LoyaltyProgram.Mappers;
using Lanmerio.Common.LoyaltyProgram.Models;
using Lanmerio.Common.LoyaltyProgram.Services;
using Lanmerio.Common.LoyaltyProgram.ViewModels.Abstract;
using Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase.FeedItems;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet.DomainModels;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase
{
    /// <summary>
    /// The loyalty history: a header with operation-type filters, then the operations newest first
    /// under a date row per day. Delayed points are joined to their operations.
    /// </summary>
    public class MyPurchasesViewModel : FeedViewModel<FeedItemViewModel>
    {
        /// <summary>
        /// Default shows the feed. The screen starts in InProgress.
        /// </summary>
        public enum VisualState { Default, InProgress, Error }

        /// <summary>
        /// Seconds, used both for the purchases request and for GetDelayedPoints.
        /// </summary>
        private const int Timeout = 15;

        private readonly ILoyaltyProgramApi _api;
        private readonly IRequestExecutor _requestExecutor;
        private readonly ILoyaltyManager _loyaltyManager;
        private readonly IErrorTranslator _errorTranslator;
        private readonly HeaderViewModel _header = new HeaderViewModel();
        private readonly QualifiedLoyaltyOperationType _initialFilter;
        private List<PurchaseItemViewModel> _purchases = new List<PurchaseItemViewModel>();
        private VisualState _state = VisualState.InProgress;
        private string _errorTitle = string.Empty;
        private string _errorMessage = string.Empty;

        public MyPurchasesViewModel(
            Parameter parameter,
            ILoyaltyProgramApi api,
            IRequestExecutor requestExecutor,
            ILoyaltyManager loyaltyManager,
            IErrorTranslator errorTranslator)
        {
            // A null parameter means no preselected filter, the same as Undefined.
            _initialFilter = parameter?.OperationType ?? QualifiedLoyaltyOperationType.Undefined;
            _api = api;
            _requestExecutor = requestExecutor;
            _loyaltyManager = loyaltyManager;
            _errorTranslator = errorTranslator;

            // The first filter, Undefined, stands for all operations. Some filters cover several
            // types, such as received and given-away points, or all stamp operations.
            _header.Filters = new[]
            {
                new FilterItemViewModel(OnFilterSelected, QualifiedLoyaltyOperationType.Undefined),
                new FilterItemViewModel(OnFilterSelected, QualifiedLoyaltyOperationType.Purchase),
                new FilterItemViewModel(OnFilterSelected, QualifiedLoyaltyOperationType.Order),
                new FilterItemViewModel(OnFilterSelected, QualifiedLoyaltyOperationType.PointsRecieved, QualifiedLoyaltyOperationType.PointsGivenAway),
                new FilterItemViewModel(OnFilterSelected, QualifiedLoyaltyOperationType.PointsCorrected),
                new FilterItemViewModel(OnFilterSelected, QualifiedLoyaltyOperationType.PointsExpired),
                new FilterItemViewModel(OnFilterSelected, QualifiedLoyaltyOperationType.StampsRecieved, QualifiedLoyaltyOperationType.StampsGivenAway,
                    QualifiedLoyaltyOperationType.StampsExpired, QualifiedLoyaltyOperationType.StampsCorrecred),
                new FilterItemViewModel(OnFilterSelected, QualifiedLoyaltyOperationType.DelayedPoints)
            };
            // Example: an initial PointsGivenAway selects the filter holding PointsRecieved and
            // PointsGivenAway. A type that no filter holds, such as Accrual, selects the first
            // filter.
            SelectFilter(_header.Filters.FirstOrDefault(f => f.OperationTypes.Contains(_initialFilter)) ?? _header.Filters.First());
        }

        public string Title => "История операций";

        public string EmptyText => "Операций пока нет";

        public string RetryButtonText => "Повторить";

        public HeaderViewModel Header => _header;

        public UICommand<PurchaseDetailsViewModel.Parameter> OpenPurchaseDetailsCommand { get; } = new UICommand<PurchaseDetailsViewModel.Parameter>();

        public VisualState State
        {
            get => _state;
            private set => SetProperty(ref _state, value);
        }

        public string ErrorTitle
        {
            get => _errorTitle;
            private set => SetProperty(ref _errorTitle, value);
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            private set => SetProperty(ref _errorMessage, value);
        }

        public override async Task Start()
        {
            await base.Start();
            await Load();
        }

        public Task OnRetryClicked() => Load();

        public void OnItemSelected(FeedItemViewModel item)
        {
            if (item is PurchaseItemViewModel purchase && purchase.IsOrderOrPurchase)
            {
                // Only orders and purchases open details. The connection flag passed along is
                // whatever the loyalty manager's most recent request left.
                OpenPurchaseDetailsCommand.Trigger(new PurchaseDetailsViewModel.Parameter(purchase, _loyaltyManager.IsConnectionLost));
            }
        }

        private async Task Load()
        {
            State = VisualState.InProgress;

            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(Timeout));
            // Both requests start before either is awaited, so they run in parallel. The purchases
            // call is bound to the shared timeout through cts.
            var purchasesTask = _requestExecutor.ExecuteWithToken((ct, token) => _api.Purchases((string)token, ct), TokenLevel.L80, cts.Token);
            var delayedTask = _loyaltyManager.GetDelayedPoints(Timeout);
            await Task.WhenAll(purchasesTask, delayedTask);

            var purchasesResult = purchasesTask.Result;
            // Only a purchases failure shows the error state. A delayed points failure is ignored,
            // and the list is shown without delayed amounts.
            if (purchasesResult.IsFailure)
            {
                (ErrorTitle, ErrorMessage) = _errorTranslator.Translate(purchasesResult.Error.ToBaseDomainError());
                State = VisualState.Error;
                return;
            }

            // A null response counts as no operations.
            var purchases = (purchasesResult.Value ?? Enumerable.Empty<Dtos.LoyaltyProgramPurchaseDto>()).Select(dto => dto.Map()).ToList();
            if (delayedTask.Result.IsSuccess)
            {
                // index counts only matched entries, because with ?. the index++ argument is
                // evaluated only when a purchase is found. Example: entries for A, an unknown id,
                // then C give A index 0 and C index 1. Unmatched entries are dropped, and a second
                // entry for the same transaction is applied to that same first matching purchase
                // again.
                var index = 0;
                foreach (var entry in delayedTask.Result.Value.DelayedPoints ?? new List<DelayedPointsEntryEntity>())
                {
                    purchases.FirstOrDefault(p => p.TransactionId == entry.TransactionId)?.SetDelayedPoints(entry.Points, entry.BookDate, index++);
                }
            }

            // Sorting once here means Fill's GroupBy yields days newest first and keeps
            // newest-first order inside each day.
            _purchases = purchases
                .OrderByDescending(p => p.OperationTime)
                .Select(p => new PurchaseItemViewModel(p))
                .ToList();
            Fill();
            IsDataLoaded = true;
            State = VisualState.Default;
        }

        private void OnFilterSelected(FilterItemViewModel filter, int position)
        {
            // Refilters the list already loaded; nothing is fetched.
            SelectFilter(filter);
            Fill();
        }

        private void SelectFilter(FilterItemViewModel filter)
        {
            foreach (var item in _header.Filters)
            {
                // Exactly one filter ends up selected when the given filter is one of the
                // header's.
                item.IsSelected = item == filter;
            }

            _header.ActiveFilter = filter;
        }

        private void Fill()
        {
            var types = _header.ActiveFilter?.OperationTypes ?? new[] { QualifiedLoyaltyOperationType.Undefined };
            IEnumerable<PurchaseItemViewModel> shown = _purchases;
            // The delayed points filter ignores operation type and keeps every operation with
            // nonzero delayed points. Undefined keeps everything.
            if (types.Contains(QualifiedLoyaltyOperationType.DelayedPoints))
            {
                shown = shown.Where(p => p.LoyaltyProgramPurchase.DelayedPoints != 0);
            }
            else if (!types.Contains(QualifiedLoyaltyOperationType.Undefined))
            {
                shown = shown.Where(p => types.Contains(p.OperationType));
            }

            // The header is always the first item, even when no operation matches, so the filters
            // stay reachable.
            var items = new List<FeedItemViewModel> { _header };
            foreach (var day in shown.GroupBy(p => p.LoyaltyProgramPurchase.OperationTime.Date))
            {
                items.Add(new DateItemViewModel(day.Key));
                items.AddRange(day);
            }

            ItemsCollection.ReplaceRange(items);
            RaisePropertyChanged(nameof(IsEmpty));
        }

        /// <summary>
        /// Navigation input that chooses the filter preselected when the screen opens. The default,
        /// Undefined, shows all operations.
        /// </summary>
        public class Parameter
        {
            public Parameter(QualifiedLoyaltyOperationType operationType = QualifiedLoyaltyOperationType.Undefined)
            {
                OperationType = operationType;
            }

            public QualifiedLoyaltyOperationType OperationType { get; }
        }
    }
}
