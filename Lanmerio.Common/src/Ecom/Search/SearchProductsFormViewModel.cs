/*
 * Backs the search screen. Typing a query asks the autohints service for fresh hints, and the view
 * binds directly to the collections that service fills. Any chosen text (typed, from history, a
 * completion or a popular query) goes through Submit, which closes the form and hands the query to
 * the search manager. A category hint instead opens that category's product list. History is
 * reread from its repository on Start and after every removal, rather than edited in place.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using AsyncAwaitBestPractices;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Ecom.Search.Infrastructure;

namespace Lanmerio.Common.Ecom.Search
{
    /// <summary>
    /// The search form: the query being typed with autohints, and the history of earlier queries.
    /// Submitting closes the form and runs the search, whose results the results screen shows.
    /// </summary>
    public class SearchProductsFormViewModel : ScreenViewModel
    {
        private readonly SearchQueryHistoryRepository _historyRepository;
        private readonly SearchProductsRepository _searchRepository;
        private readonly SearchAutohintsService _autohintsService;
        private readonly SearchProductsManager _searchManager;
        private readonly Func<string, SearchFormHistoryItemViewModel> _historyItemFactory;
        private string _query;

        public SearchProductsFormViewModel(
            Parameter parameter,
            SearchQueryHistoryRepository historyRepository,
            SearchProductsRepository searchRepository,
            SearchAutohintsService autohintsService,
            SearchProductsManager searchManager,
            Func<string, SearchFormHistoryItemViewModel> historyItemFactory)
        {
            _historyRepository = historyRepository;
            _searchRepository = searchRepository;
            _autohintsService = autohintsService;
            _searchManager = searchManager;
            _historyItemFactory = historyItemFactory;
            // Set on the field rather than through Query, so no hints are requested here; Start
            // requests them for a non-blank initial query. A null parameter or query starts the
            // form empty.
            _query = parameter?.Query ?? string.Empty;
        }

        protected override string ScreenName => "Search_form";

        public string SearchPlaceholder => "Поиск товаров";

        public string HistoryTitle => "Вы искали";

        public string ClearHistoryButton => "Очистить";

        public string Query
        {
            get => _query;
            set
            {
                // Only a real change requests hints. The call is not awaited, so requests from
                // quick keystrokes can be in flight at the same time.
                if (SetProperty(ref _query, value ?? string.Empty))
                {
                    _autohintsService.UpdateAutohints(_query).SafeFireAndForget();
                }
            }
        }

        public ObservableRangeCollection<SearchFormHistoryItemViewModel> History { get; } =
            new ObservableRangeCollection<SearchFormHistoryItemViewModel>();

        /// <summary>
        /// Computed from History.Count, so ReloadHistory raises it by hand after replacing the
        /// items.
        /// </summary>
        public bool IsHistoryVisible => History.Count > 0;

        /// <summary>
        /// The autohints service owns and fills these three collections; the form only exposes
        /// them.
        /// </summary>
        public ObservableRangeCollection<SearchAutofillItemViewModel> Autofills => _autohintsService.Autofills;

        public ObservableRangeCollection<SearchTextRecomItemViewModel> PopularRecoms => _autohintsService.PopularRecoms;

        public ObservableRangeCollection<SearchCategoryRecomItemViewModel> CategoryRecoms => _autohintsService.CategoryRecoms;

        /// <summary>
        /// Raised after a query was submitted; the view closes the form.
        /// </summary>
        public UICommand CloseCommand { get; } = new UICommand();

        public UICommand<ProductsViewModel.Parameter> OpenCategoryCommand { get; } =
            new UICommand<ProductsViewModel.Parameter>();

        public override async Task Start()
        {
            await base.Start().ConfigureAwait(false);
            // History is awaited before hints are requested, while the hints request itself is not
            // awaited.
            await ReloadHistory().ConfigureAwait(false);
            if (!string.IsNullOrWhiteSpace(_query))
            {
                _autohintsService.UpdateAutohints(_query).SafeFireAndForget();
            }
        }

        /// <summary>
        /// A blank query is ignored; otherwise it goes to the history and to the results screen.
        /// </summary>
        public async Task Submit(string query)
        {
            // Trimming comes first, so a query of only spaces counts as blank; for example "  milk
            // " is searched as "milk".
            query = query?.Trim();
            if (string.IsNullOrEmpty(query))
            {
                return;
            }

            // The search keeps the query in the history and in the shared search state.
            CloseCommand.Trigger();
            // Closing first lets the form go away without waiting for the search to finish.
            await _searchManager.ProductsBySearchQuery(query).ConfigureAwait(false);
        }

        /// <summary>
        /// Every selection path goes through Submit, so trimming and the blank check apply to all
        /// of them. None of them is awaited by its caller.
        /// </summary>
        public void SubmitCurrent() => Submit(Query).SafeFireAndForget();

        public void SelectHistoryItem(SearchFormHistoryItemViewModel item) => Submit(item.Text).SafeFireAndForget();

        public void SelectAutofill(SearchAutofillItemViewModel item) => Submit(item.FullText).SafeFireAndForget();

        public void SelectPopular(SearchTextRecomItemViewModel item) => Submit(item.Text).SafeFireAndForget();

        /// <summary>
        /// Unlike the other hints, a category skips Submit: no query is searched and no history
        /// call is made here.
        /// </summary>
        public void SelectCategory(SearchCategoryRecomItemViewModel item) =>
            OpenCategoryCommand.Trigger(new ProductsViewModel.Parameter(item.CategoryName, item.CategoryCode, ProductsToLoad.ByCategory));

        public async Task RemoveHistoryItem(SearchFormHistoryItemViewModel item)
        {
            // Removes by text, then rereads the stored list instead of dropping the row, so the
            // view shows exactly what remains.
            await _historyRepository.RemoveSearchHistoryItem(item.Text).ConfigureAwait(false);
            await ReloadHistory().ConfigureAwait(false);
        }

        public async Task ClearHistory()
        {
            await _historyRepository.ClearSearchHistory().ConfigureAwait(false);
            await ReloadHistory().ConfigureAwait(false);
        }

        private async Task ReloadHistory()
        {
            var queries = await _historyRepository.GetSearchQueryHistory().ConfigureAwait(false);
            // Each stored query becomes a row through the injected factory, and ReplaceRange swaps
            // the whole list at once.
            History.ReplaceRange(queries.Select(_historyItemFactory));
            RaisePropertyChanged(nameof(IsHistoryVisible));
        }

        public class Parameter
        {
            public Parameter(string query)
            {
                Query = query;
            }

            public string Query { get; }
        }
    }
}
