/*
 * Runs the store search screen. Each change to SearchQuery goes to two subscriptions set up in the
 * constructor, which split it by length. Queries of at least three characters run SearchAsync once
 * input has been quiet for 400 ms, and shorter ones run ClearSearchAsync right away. Start fetches
 * the device position, and searches pass it to the repository when it is present. SearchState
 * tells the view whether to show results, progress or the empty message, and choosing a result
 * emits a details parameter on NavigateNextCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Location;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Logs;
using Lanmerio.Common.Profile.Stores.Models;
using Lanmerio.Common.Profile.Stores.Repositories;
using Xamarin.Essentials;

namespace Lanmerio.Common.Profile.Stores
{
    public sealed class StoresSearchViewModel : ScreenViewModel
    {
        private const int MinSearchQueryLength = 3;
        /// <summary>
        /// Exposed to the view as MaxQueryLength; this class does not shorten longer queries
        /// itself.
        /// </summary>
        private const int MaxSearchQueryLength = 30;
        
        private readonly ILogService _logService;
        private readonly ILocationService _locationService;
        private readonly IStoreRepository _storeRepository;
        private readonly Subject<StoreDetailsViewModel.Parameter> _navigateNext = new Subject<StoreDetailsViewModel.Parameter>();

        /// <summary>
        /// Null until Start finishes, so searches made before then are sent without a location.
        /// </summary>
        private Location _currentGeoPosition;

        private SearchVisualState _searchState;

        private string _searchQuery = string.Empty;
        private IReadOnlyList<StoresItemViewModel> _searchProductResults = new List<StoresItemViewModel>();
       
        public StoresSearchViewModel(
            ILogService logService,
            ILocationService locationService,
            IStoreRepository storeRepository)
        {
            _logService = logService;
            _locationService = locationService;
            _storeRepository = storeRepository;
            
            // Throttle runs before Where, so only the last value after a 400 ms pause is checked;
            // typing "abc" and deleting back to "ab" within that time starts no search, and "ab"
            // goes to the clearing subscription instead.
            this.OnPropertyChanges(x => x.SearchQuery)
                .Throttle(TimeSpan.FromMilliseconds(400))
                .Where(query => query.Length >= MinSearchQueryLength)
                .PerformSamplingTask(SearchAsync)
                .Subscribe();
            
            // This path has no throttle, so dropping below three characters empties the list at
            // once, even while an earlier search may still be awaiting its result.
            this.OnPropertyChanges(x => x.SearchQuery)
                .Where(query => query.Length < MinSearchQueryLength)
                .PerformSamplingTask(ClearSearchAsync)
                .Subscribe();
        }
        
        public enum SearchVisualState
        {
            Content,
            InProgress,
            NotFound
        }
        
        public SearchVisualState SearchState
        {
            get => _searchState;
            private set
            {
                if (_searchState == value)
                {
                    return;
                }

                _searchState = value;
                RaisePropertyChanged(nameof(SearchState));
            }
        }
        
        public string SearchQuery
        {
            get => _searchQuery;
            set
            {
                if (string.Equals(_searchQuery, value))
                {
                    return;
                }

                _searchQuery = value;
                // IsSearchIconVisible is derived from SearchQuery, so it is notified on every
                // change as well.
                RaisePropertyChanged(nameof(IsSearchIconVisible));
                RaisePropertyChanged(nameof(SearchQuery));
            }
        }
        
        public IReadOnlyList<StoresItemViewModel> SearchProductResults
        {
            get => _searchProductResults;
            private set
            {
                // Equals compares list references, so every newly built list, even an empty one,
                // raises a change.
                if (Equals(SearchProductResults, value))
                {
                    return;
                }
                
                _searchProductResults = value;
                RaisePropertyChanged(nameof(SearchProductResults));
            }
        }

        public bool IsSearchIconVisible => string.IsNullOrEmpty(SearchQuery);
        
        public int MaxQueryLength => MaxSearchQueryLength;

        public string SearchPlaceholder => "Найти магазин";
        public string EmptySearchTitle => "Ничего не найдено.";
        public string EmptySearchSubtitle => "Попробуйте изменить\nусловия поиска.";
        
        public IObservable<StoreDetailsViewModel.Parameter> NavigateNextCommand { get => _navigateNext.Debounce(); }

        public void NavigateToDetails(StoresItemViewModel itemViewModel)
        {
            _logService.LogInfo("OrderViewModel", $"Запрошен переход на экран заказа",
                LogType.UserAction, SystemType.MobileApp);
            
            // Only the store id is passed to the details screen.
            _navigateNext.OnNext(new StoreDetailsViewModel.Parameter(itemViewModel.Id));
        }

        public override async Task Start()
        {
            await base.Start();
            
            _currentGeoPosition = await _locationService.GetGeoPosition();
        }

        private async Task SearchAsync(string query)
        {
            SearchState = SearchVisualState.InProgress;

            // The overload without a location is used when no position is known.
            var result = _currentGeoPosition == null
                ? await _storeRepository.FromCacheOrApiAsync(query)
                : await _storeRepository.FromCacheOrApiAsync(query, location: _currentGeoPosition);

            // The query was shortened below the minimum while waiting, so the results stay cleared.
            if (SearchQuery.Length < MinSearchQueryLength)
            {
                SearchState = SearchVisualState.Content;
                return;
            }

            // On failure, as with no matches below, the previous results list is kept and only the
            // state switches to NotFound.
            if (result.IsFailure)
            {
                SearchState = SearchVisualState.NotFound;
                return;
            }

            if (!result.Value.Any())
            {
                SearchState = SearchVisualState.NotFound;
                return;
            }

            // Each store model becomes an item view model, which sets its distance text when it is
            // constructed.
            SearchProductResults = result.Value.Select(c => new StoresItemViewModel(c)).ToList();

            SearchState = SearchVisualState.Content;
        }

        private Task ClearSearchAsync()
        {
            // Only the list is cleared; SearchState is left as it was.
            SearchProductResults = new List<StoresItemViewModel>();
            
            return Task.CompletedTask;
        }
    }
}
