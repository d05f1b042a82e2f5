using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using AsyncAwaitBestPractices;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.Search.DTO;
using Lanmerio.Common.Ecom.Search.FilterViewModels;
using Lanmerio.Common.Ecom.Search.Infrastructure;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.Ecom.Search
{
    /// <summary>
    /// The search filters screen. It edits a copy of the current filters: each change asks the
    /// server again so the options and bounds follow the choice, and Apply makes the copy the
    /// current filters and searches again.
    /// </summary>
    public class SearchFiltersViewModel : ScreenViewModel
    {
        private readonly SearchProductsRepository _repository;
        private readonly SearchProductsService _searchService;
        private readonly SearchProductsManager _searchManager;
        private readonly IEcomContext _ecomContext;
        private bool _isWaitingForResponse;

        public SearchFiltersViewModel(
            SearchProductsRepository repository,
            SearchProductsService searchService,
            SearchProductsManager searchManager,
            IEcomContext ecomContext)
        {
            _repository = repository;
            _searchService = searchService;
            _searchManager = searchManager;
            _ecomContext = ecomContext;
            Filters = repository.GetSearchFiltersCopy();

            _repository.FilterChanged += OnFilterChanged;
            Disposable.Create(() => _repository.FilterChanged -= OnFilterChanged).AddTo(CloseDisposable);

            ApplyCommand.PerformDebouncingTask(_ => Apply()).Subscribe().AddTo(CloseDisposable);
        }

        protected override string ScreenName => "SearchFilters";

        public string Title => "Фильтры";

        public string ApplyText => "Показать товары";

        public ObservableRangeCollection<BaseFilterItemViewModel> Filters { get; }

        /// <summary>
        /// True while the server is asked about the edited filters; the filter rows are blocked
        /// meanwhile.
        /// </summary>
        public bool IsWaitingForResponse
        {
            get => _isWaitingForResponse;
            private set => SetProperty(ref _isWaitingForResponse, value);
        }

        public UICommand ApplyCommand { get; } = new UICommand();

        public UICommand CloseCommand { get; } = new UICommand();

        private void OnFilterChanged(object sender, BaseFilterItemViewModel filter)
        {
            // The live filters raise the same event; only edits of the copy count here.
            if (Filters.Contains(filter))
            {
                Refresh().SafeFireAndForget();
            }
        }

        /// <summary>
        /// Asks for the query with the edited filters and takes over the new options and bounds
        /// of each filter; a failed request keeps the filters as they are.
        /// </summary>
        private async Task Refresh()
        {
            IsWaitingForResponse = true;
            try
            {
                var selected = Filters
                    .Select(f => f.GetSelectedFilter())
                    .Where(f => f != null)
                    .GroupBy(f => f.Item1)
                    .ToDictionary(g => g.Key, g => g.First().Item2);
                var sort = _repository.CurrentSearchSorts.FirstOrDefault(s => s.IsSelected)?.Value;
                var isAdult = (_ecomContext.AgeGateAgreement != AgreeState.No).ToNullIfTrue();

                var result = await _searchService
                    .ProductsBySearchQuery(_repository.CurrentSearchQuery, _ecomContext.ActiveStore.Id, isAdult,
                        new SearchRequestDTO(selected, sort))
                    .ConfigureAwait(false);
                if (result.IsFailure || result.Value.Filters == null)
                {
                    return;
                }

                foreach (var filter in result.Value.Filters)
                {
                    Filters.FirstOrDefault(f => f.Code == filter.Code)?.SetFilter(filter);
                }
            }
            finally
            {
                IsWaitingForResponse = false;
            }
        }

        private async Task Apply()
        {
            _repository.CurrentSearchFilters.ReplaceRange(Filters.Select(f => f.Copy()).ToList());
            CloseCommand.Trigger();
            await _searchManager.ProductsBySearchQuery(_repository.CurrentSearchQuery).ConfigureAwait(false);
        }
    }
}
