/*
 * Screen model for search results that mirrors the shared search repository's results, query,
 * filters and state into bindable properties and commands, and drives recommendation loading and
 * re-searching. Start ties every subscription it makes to CloseDisposable, so they last until the
 * screen closes. OnResumed adds a store-change subscription to _pauseDisposables, which OnPaused
 * clears, so re-searching on a store change only happens while the screen is resumed. Whenever the
 * repository's result collection changes, the item list, count text and filter flags are rebuilt,
 * and either query-based or personal recommendations are requested depending on whether anything
 * was found. Closing asks the manager to reset the search state, and the manager's reset event
 * triggers FullCloseCommand.
 */
namespace Lanmerio.Common.Ecom.Search
{
    #region Using
    using System.Linq;
    using System.Collections.Generic;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using System.Reactive;
    using System.Threading.Tasks;
    using Lanmerio.Common.Recommendations.ViewModels;
    using Lanmerio.Common.Common.Binding;
    using Lanmerio.Common.Recommendations.Models;
    using Lanmerio.Common.Recommendations;
    using Lanmerio.Common.Logs;
    using Lanmerio.Common.Extensions;
    using Lanmerio.Common.Base;
    using EBind;
    using DryIoc;
    using System;
    using Lanmerio.Common.Base.Errors.Domain;
    using Lanmerio.Common.Ecom.Search.Infrastructure;
    using Lanmerio.Common.Ecom.Search.Models;
    using Lanmerio.Common.Ecom.ProducModels;
    using Lanmerio.Common.Ecom.ProducModels.ViewModels;
    using Lanmerio.Common.Ecom.Address.Models;
    using Lanmerio.Common.Ecom.Products.ViewModels;
    using Lanmerio.Common.Ecom.Search.FilterViewModels;
    using Lanmerio.Common.Ecom.Reviews.ViewModels;
    using AsyncAwaitBestPractices;
    #endregion

    public class SearchProductsResultViewModel : ScreenViewModel
    {
        public UICommand<SearchAutofillItemViewModel> SelectAutofillItemCommand { get; } = new UICommand<SearchAutofillItemViewModel>();

        /// <summary>
        /// Holds subscriptions that live only between OnResumed and OnPaused; Clear disposes them
        /// but keeps the container usable for the next resume.
        /// </summary>
        private readonly CompositeDisposable _pauseDisposables = new CompositeDisposable();

        /// <summary>
        /// Holds the per-rebuild container of item disposables; assigning a new one disposes the
        /// previous one, so items from an older result list are released when the list is rebuilt.
        /// </summary>
        private readonly SerialDisposable _resultsDisposable = new SerialDisposable();

        private readonly ILogService _logService;
        private readonly SearchProductsManager _searchManager;
        private readonly SearchProductsRepository _searchRepository;
        private readonly SearchAutohintsService _autohintsService;
        /// <summary>
        /// Builds an item view model for a product; the collection passed in receives that item's
        /// disposables, and Start supplies a container that _resultsDisposable later releases.
        /// </summary>
        private readonly Func<Product, ICollection<IDisposable>, ProductItemViewModel> _viewModelFactory;
        private readonly IEcomContext _ecomContext;

        /// <summary>
        /// Set when the active store changes, or when it differs from the store of the last search;
        /// OnResumed reads it to decide whether to search again at once, and SearchProductsAsync
        /// clears it.
        /// </summary>
        private bool _storeChanged = false;
        
        /// <summary>
        /// Store id recorded after each search completes; 0 means this screen has not finished a
        /// search yet, which turns off the store comparison in OnResumed.
        /// </summary>
        private int _lastSearchStoreId;

        public SearchProductsResultViewModel(
            SearchProductsManager productsManager,
            ILogService logService,
            Func<Product, ICollection<IDisposable>, ProductItemViewModel> viewmModelFactory,
            IEcomContext ecomContext,
            RecommendationsViewModel recommendations,
            RecommendationsViewModel emptyRecommendations,
            SearchProductsRepository searchProductsRepository,
            SearchAutohintsService autohintsService)
        {
            _searchManager = productsManager;
            _logService = logService;
            _viewModelFactory = viewmModelFactory;
            _ecomContext = ecomContext;
            _searchRepository = searchProductsRepository;
            _autohintsService = autohintsService;
            Recommendations = recommendations;
            EmptyRecommendations = emptyRecommendations;
        }

        #region Properties

        public string SearchPlaceholder => "Поиск товаров";

        public string EmptySearchTitle => "Ничего не найдено.";

        public string EmptySearchSubtitle => $"Попробуйте изменить\nусловия поиска.";

        public string EmptySearchButton => "Изменить запрос";

        public string CancelButton => "Отменить";


        protected override string ScreenName => "Item_list_search";

        /// <summary>
        /// Computed from the shared autofill collection on each read; Start raises its change
        /// notification whenever that collection changes.
        /// </summary>
        public bool AutofillsAvailable => Autofills.Count > 0;

        /// <summary>
        /// The collection belongs to the autohints service, so this screen shows whatever items the
        /// service fills in from UpdateAutohints.
        /// </summary>
        public ObservableRangeCollection<SearchAutofillItemViewModel> Autofills => _autohintsService.Autofills;

        private IReadOnlyList<ProductItemViewModel> _searchProductResults = new List<ProductItemViewModel>();

        public IReadOnlyList<ProductItemViewModel> SearchProductResults
        {
            get => _searchProductResults;
            private set
            {
                // Equals on lists compares references, so each rebuild in Start, which makes a new
                // list with ToList, always raises the notification even when the contents are the
                // same.
                if (Equals(SearchProductResults, value))
                {
                    return;
                }

                _searchProductResults = value;
                RaisePropertyChanged(nameof(SearchProductResults));
            }
        }

        private UICommand<ProductDetailsViewModel.Parameter> _navigateToDetailsCommand = new UICommand<ProductDetailsViewModel.Parameter>();

        public UICommand<ProductDetailsViewModel.Parameter> NavigateToDetailsCommand
        {
            get => _navigateToDetailsCommand;
            private set
            {
                if (Equals(NavigateToDetailsCommand, value))
                {
                    return;
                }

                _navigateToDetailsCommand = value;
                RaisePropertyChanged(nameof(NavigateToDetailsCommand));
            }
        }

        public UICommand<ProductItemViewModel> ShowQtyDialogCommand { get; } = new UICommand<ProductItemViewModel>();

        public UICommand<ProductReviewsViewModel.Parameter> OpenReviewsCommand { get; } = new UICommand<ProductReviewsViewModel.Parameter>();

        /// <summary>
        /// The lambda turns the string passed to Trigger into the form parameter, which lets
        /// OpenSearchFormWithClearCommand reopen the form with an empty query.
        /// </summary>
        private UICommand<SearchProductsFormViewModel.Parameter, string> _openSearchFormCommand = new UICommand<SearchProductsFormViewModel.Parameter, string>(
            query => new SearchProductsFormViewModel.Parameter(query));
        public UICommand<SearchProductsFormViewModel.Parameter, string> OpenSearchFormCommand
        {
            get => _openSearchFormCommand;
            private set
            {
                if (Equals(OpenSearchFormCommand, value))
                {
                    return;
                }

                _openSearchFormCommand = value;
                RaisePropertyChanged(nameof(OpenSearchFormCommand));
            }
        }

        UICommand _openSearchFormWithClearCommand = new UICommand();
        public UICommand OpenSearchFormWithClearCommand
        {
            get => _openSearchFormWithClearCommand;
            private set
            {
                if (Equals(_openSearchFormWithClearCommand, value))
                {
                    return;
                }

                _openSearchFormWithClearCommand = value;
                RaisePropertyChanged(nameof(OpenSearchFormWithClearCommand));
            }
        }

        UICommand _openSearchSortsCommand = new UICommand();
        public UICommand OpenSearchSortsCommand
        {
            get => _openSearchSortsCommand;
            private set
            {
                if (Equals(_openSearchSortsCommand, value))
                {
                    return;
                }

                _openSearchSortsCommand = value;
                RaisePropertyChanged(nameof(OpenSearchSortsCommand));
            }
        }

        UICommand _openSearchFiltersCommand = new UICommand();
        public UICommand OpenSearchFiltersCommand
        {
            get => _openSearchFiltersCommand;
            private set
            {
                if (Equals(_openSearchFiltersCommand, value))
                {
                    return;
                }

                _openSearchFiltersCommand = value;
                RaisePropertyChanged(nameof(OpenSearchFiltersCommand));
            }
        }

        UICommand _closeCommand = new UICommand();
        public UICommand CloseCommand
        {
            get => _closeCommand;
            private set
            {
                if (Equals(_closeCommand, value))
                {
                    return;
                }

                _closeCommand = value;
                RaisePropertyChanged(nameof(CloseCommand));
            }
        }
        
        UICommand _resetSearchCommand = new UICommand();
        public UICommand ResetSearchCommand
        {
            get => _resetSearchCommand;
            private set
            {
                if (Equals(_resetSearchCommand, value))
                {
                    return;
                }

                _resetSearchCommand = value;
                RaisePropertyChanged(nameof(ResetSearchCommand));
            }
        }

        UICommand _fullCloseCommand = new UICommand();
        public UICommand FullCloseCommand
        {
            get => _fullCloseCommand;
            private set
            {
                if (Equals(_fullCloseCommand, value))
                {
                    return;
                }

                _fullCloseCommand = value;
                RaisePropertyChanged(nameof(FullCloseCommand));
            }
        }

        /// <summary>
        /// Private: triggered with the query text from the results subscription and from
        /// SearchProductsAsync, and routed in Start to LoadRecommendations.
        /// </summary>
        private UICommand<string> _loadRecommendationsCommand = new UICommand<string>();
        private UICommand<string> LoadRecommendationsCommand
        {
            get => _loadRecommendationsCommand;
            set
            {
                if (Equals(LoadRecommendationsCommand, value))
                {
                    return;
                }

                _loadRecommendationsCommand = value;
                RaisePropertyChanged(nameof(LoadRecommendationsCommand));
            }
        }

        /// <summary>
        /// Private: triggered when no products are found; Start routes it to
        /// LoadRecommendationsForEmptyScreen.
        /// </summary>
        private UICommand _loadEmptyRecommendationsCommand = new UICommand();
        private UICommand LoadEmptyRecommendationsCommand
        {
            get => _loadEmptyRecommendationsCommand;
            set
            {
                if (Equals(_loadEmptyRecommendationsCommand, value))
                {
                    return;
                }

                _loadEmptyRecommendationsCommand = value;
                RaisePropertyChanged(nameof(LoadEmptyRecommendationsCommand));
            }
        }        

        public RecommendationsViewModel Recommendations { get; }

        public RecommendationsViewModel EmptyRecommendations { get; }


        /// <summary>
        /// StartWith emits the repository's current state to each new subscriber first, so a
        /// binding gets a value at once, then one value per later state change; true means
        /// NotFound.
        /// </summary>
        public IObservable<bool> WhenEmptyState => _searchRepository.OnPropertyChanges(r => r.CurrentSearchState).StartWith(_searchRepository.CurrentSearchState)
                                                   .Select(x => x == SearchVisualState.NotFound);

        /// <summary>
        /// Not stored here; Start raises its change notification when the repository's state
        /// changes so bindings read it again.
        /// </summary>
        public SearchVisualState SearchState => _searchRepository.CurrentSearchState;

        public string SearchQuery => _searchRepository.CurrentSearchQuery;

        /// <summary>
        /// Example: with 12 results in the repository, Start sets this to the count text containing
        /// 12; empty results give the same text with 0.
        /// </summary>
        private string _productCountText = string.Empty;
        public string ProductCountText
        {
            get => _productCountText;
            private set
            {
                // Ordinal comparison, so only an exact character match skips the notification.
                if (string.Equals(_productCountText, value, StringComparison.Ordinal))
                {
                    return;
                }
                
                _productCountText = value;
                RaisePropertyChanged(nameof(ProductCountText));
            }
        }

        private bool _filtersAvailable;
        public bool FiltersAvailable
        {
            get => _filtersAvailable;
            private set
            {
                if (_filtersAvailable == value)
                {
                    return;
                }

                _filtersAvailable = value;
                RaisePropertyChanged(nameof(FiltersAvailable));
            }
        }

        private bool _filtersSelected;
        public bool FiltersSelected
        {
            get => _filtersSelected;
            private set
            {
                if (_filtersSelected == value)
                {
                    return;
                }

                _filtersSelected = value;
                RaisePropertyChanged(nameof(FiltersSelected));
            }
        }

        #endregion

        #region LifeCycle

        /// <summary>
        /// Everything subscribed here is tied to CloseDisposable and so lasts for the whole screen
        /// lifetime, across pauses and resumes.
        /// </summary>
        public override async Task Start()
        {
            await base.Start();

            // Only marks the store as changed; the search itself runs on the next resume or
            // through the store subscription made in OnResumed.
            _ecomContext
                .OnPropertyChanges(ec => ec.ActiveStore)
                .Subscribe(a =>
                {
                    _storeChanged = true;
                })
                .AddTo(CloseDisposable);

            // Every change to the shared result collection rebuilds the whole list of item view
            // models. StartWithDefault runs that rebuild once immediately, so results already in
            // the repository show up when the screen starts. The item view models register their
            // disposables with a per-rebuild container, which is released on the next rebuild or
            // when the screen closes.
            CloseDisposable.Add(_resultsDisposable);
            _searchRepository.CurrentSearchResults.CollectionChangedAsObservable()
                .StartWithDefault()
                .Subscribe(_ =>
                {
                    // A fresh container for each rebuild; the factory adds every new item's
                    // disposables to it.
                    var itemDisposables = new CompositeDisposable();
                    SearchProductResults = _searchRepository.CurrentSearchResults
                        .Select(p => _viewModelFactory(p, itemDisposables)).ToList();
                    // Assigned after the new list is published, so the old items are disposed only
                    // once they have been replaced.
                    _resultsDisposable.Disposable = itemDisposables;

                    ProductCountText = $"Найдено {_searchRepository.CurrentSearchResults.Count} товаров";

                    // Available means the repository holds any filter at all; selected means at
                    // least one filter returns a non-null selected value.
                    FiltersAvailable = _searchRepository.CurrentSearchFilters.Any();

                    FiltersSelected = _searchRepository.CurrentSearchFilters.Any(f => f.GetSelectedFilter() != null);

                    // Empty results request personal recommendations; non-empty results request
                    // query-based ones only when the query has visible text, so a blank or
                    // whitespace query loads no recommendations here.
                    if (_searchRepository.CurrentSearchResults.Count < 1)
                    {
                        LoadEmptyRecommendationsCommand.Trigger();
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(_searchRepository.CurrentSearchQuery))
                        {
                            LoadRecommendationsCommand.Trigger(_searchRepository.CurrentSearchQuery);
                        }
                    }
                })
                .AddTo(CloseDisposable);

            // Reuses the form command with an empty string, so both routes open the same form and
            // only the initial query differs.
            OpenSearchFormWithClearCommand
                .Subscribe(_ => OpenSearchFormCommand.Trigger(string.Empty))
                .AddTo(CloseDisposable);

            _searchRepository.OnPropertyChanges(r => r.CurrentSearchState)
                .Subscribe(_ => { RaisePropertyChanged(nameof(SearchState)); })
                .AddTo(CloseDisposable);

            // The handler is attached now, and the removal lambda runs when CloseDisposable is
            // disposed, detaching it from the manager's event.
            _searchManager.OnSearchReset += new DisposableDelegate<EventHandler>(
                    OnClearTriggered,
                    d => _searchManager.OnSearchReset -= d)
                .AddTo(CloseDisposable);

            _searchRepository.OnPropertyChanges(r => r.CurrentSearchQuery)
                .Subscribe(_ =>
                {
#pragma warning disable 4014
                    // Not awaited; the service updates the autofill list, and those changes reach
                    // the view through the Autofills subscription below.
                    _autohintsService.UpdateAutohints(SearchQuery);
#pragma warning restore 4014
                    RaisePropertyChanged(nameof(SearchQuery));
                })
                .AddTo(CloseDisposable);

            // Handlers for the two recommendation commands; each trigger starts a load through
            // PerformDebouncingTask.
            LoadRecommendationsCommand
                .PerformDebouncingTask(query => LoadRecommendations(query))
                .Subscribe()
                .AddTo(CloseDisposable);

            LoadEmptyRecommendationsCommand
                .PerformDebouncingTask(LoadRecommendationsForEmptyScreen)
                .Subscribe()
                .AddTo(CloseDisposable);

            // Closing does not reset anything itself: it goes through ResetSearchCommand, which
            // asks the manager to reset the search state.
            CloseCommand
                .Subscribe(_ => ResetSearchCommand.Trigger())
                .AddTo(CloseDisposable);

            ResetSearchCommand
                .Subscribe(_ => _searchManager.ResetSearchState())
                .AddTo(CloseDisposable);

            // StartWithDefault raises the notification once at start, so AutofillsAvailable
            // reflects items that are already present.
            _autohintsService.Autofills.CollectionChangedAsObservable()
                .StartWithDefault()
                .Subscribe(_ =>
                {
                    RaisePropertyChanged(nameof(AutofillsAvailable));
                })
                .AddTo(CloseDisposable);

            // Choosing an autofill item starts a new search through OnAutofillSelected.
            SelectAutofillItemCommand
                .PerformDebouncingTask(OnAutofillSelected)
                .Subscribe()
                .AddTo(CloseDisposable);
        }

        /// <summary>
        /// Runs on every resume: it logs the screen opening, checks whether the active store
        /// differs from the one used by the last search, and sets up the store subscription that
        /// lives until OnPaused.
        /// </summary>
        public override async Task OnResumed()
        {
            await base.OnResumed();

            _logService.LogInfo(nameof(SearchProductsResultViewModel), "Открыт экран с результатами поиска", LogType.UserAction);

            // Example: last search in store 5 and active store now 7 gives true; if no search has
            // finished yet, _lastSearchStoreId is 0 and nothing is marked here.
            if (_lastSearchStoreId != 0 && _lastSearchStoreId != _ecomContext.ActiveStore.Id)
            {
                _storeChanged = true;
            }

            // Store changes re-run the search only when the query is longer than 3 characters. The
            // _storeChanged argument is read once, at resume time, and if it is set the current
            // store is prepended. Because StartWithIf comes after Where, that prepended value
            // skips the length check. PerformSamplingTask runs SearchProductsAsync with the query
            // as it is at that moment.
            _ecomContext
                .OnPropertyChanges(ec => ec.ActiveStore)
                .Where(_ => SearchQuery.Length > 3)
                .StartWithIf(_storeChanged, _ecomContext.ActiveStore)
                .PerformSamplingTask(_ => SearchProductsAsync(SearchQuery))
                .Subscribe()
                .AddTo(_pauseDisposables);
        }

        /// <summary>
        /// Disposes only the subscriptions added in OnResumed, so store changes while paused start
        /// no search; the store subscription from Start still sets _storeChanged during that time.
        /// </summary>
        public override Task OnPaused()
        {
            _pauseDisposables.Clear();

            return base.OnPaused();
        }

        #endregion

        private async Task SearchProductsAsync(string query)
        {
            // Cleared before the await, so a store change during the request sets it again through
            // Start's subscription and the next resume searches again.
            _storeChanged = false;

            var result = await _searchManager.ProductsBySearchQuery(query);
            // Records the store that is active when the response arrives, which OnResumed later
            // compares with the then-active store.
            _lastSearchStoreId = _ecomContext.ActiveStore.Id;

            // A failed result and an empty product list are handled alike: both load personal
            // recommendations for the empty screen.
            if (result.IsFailure || result.Value.Products.Count < 1)
            {
                LoadEmptyRecommendationsCommand.Trigger();
            }
            else
            {
                LoadRecommendationsCommand.Trigger(query);
            }
        }

        /// <summary>
        /// Only the product code is passed on to the details screen.
        /// </summary>
        public void NavigateToProductDetails(ProductItemViewModel productItemViewModel)
        {
            var productCode = productItemViewModel.Product.Code;
            NavigateToDetailsCommand.Trigger(new ProductDetailsViewModel.Parameter(productCode));
        }

        private async Task LoadRecommendations(string searchPhrase)
        {
            // Builds one search block from the active store id as a string and the phrase, and
            // loads it into Recommendations, which is kept apart from EmptyRecommendations used on
            // the empty screen.
            var request = new RecommendationBuilder()
                .AddSearch("Поисковые рекомендации", "search_bottom", _ecomContext.ActiveStore.Id.ToString(), searchPhrase)
                .SetRefreshMode(RefreshMode.ReplaceExisting)
                .Build();
                
            await Recommendations.Load(request);
        }

        private async Task LoadRecommendationsForEmptyScreen()
        {
            // Same shape as the search request but a personal block without a phrase, loaded into
            // EmptyRecommendations.
            var request = new RecommendationBuilder()
                .AddPersonal("Персональные рекомендации", "search_empty_screen", _ecomContext.ActiveStore.Id.ToString())
                .SetRefreshMode(RefreshMode.ReplaceExisting)
                .Build();

            await EmptyRecommendations.Load(request);
        }

        /// <summary>
        /// Filters and sort are reset before searching, so the autofill text runs as a fresh search
        /// without earlier filters; the returned task is what the debouncing pipeline waits on.
        /// </summary>
        private Task OnAutofillSelected(SearchAutofillItemViewModel model)
        {
            _searchRepository.ClearSearchFilters();
            _searchRepository.ResetSearchSort();

            return _searchManager.ProductsBySearchQuery(model.FullText);
        }

        /// <summary>
        /// Handler for the manager's OnSearchReset event; both arguments are ignored.
        /// </summary>
        private void OnClearTriggered(object _, EventArgs __)
        {
            FullCloseCommand.Trigger();
        }
    }
}
