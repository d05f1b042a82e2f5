/*
 * Runs a product search for the active store and mirrors each step into the search repository. It
 * records the query and an in-progress state, adds non-blank queries to history, and builds the
 * request from the repository's selected filters and sort. It then stores the results and filters
 * and sets a Content or NotFound state. ResetSearchState empties the repository and raises
 * OnSearchReset for listeners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.Search.DTO;
using Lanmerio.Common.Ecom.Search.Models;
using Lanmerio.Common.Extensions;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Ecom.Search.Infrastructure
{
    /// <summary>
    /// Runs product searches for the active store with the filters and sort held by the
    /// repository, and keeps the repository's query, state, results and filters up to date.
    /// </summary>
    public class SearchProductsManager
    {
        private readonly SearchProductsService _searchProductsService;
        private readonly SearchProductsRepository _searchRepository;
        private readonly SearchQueryHistoryRepository _historyRepository;
        private readonly IEcomContext _ecomContext;

        public SearchProductsManager(
            SearchProductsService searchProductsService,
            SearchProductsRepository searchRepository,
            SearchQueryHistoryRepository historyRepository,
            IEcomContext ecomContext)
        {
            _searchProductsService = searchProductsService;
            _searchRepository = searchRepository;
            _historyRepository = historyRepository;
            _ecomContext = ecomContext;
        }

        /// <summary>
        /// Raised when the search state is reset, so open search screens can close.
        /// </summary>
        public event EventHandler OnSearchReset;

        /// <summary>
        /// Searches for the query. A failure, including a search that finds nothing, empties the
        /// results and leaves the state NotFound.
        /// </summary>
        public async Task<Result<(List<Product> Products, SearchResult Result), DomainError>> ProductsBySearchQuery(string query)
        {
            // A null query becomes empty, so the repository and the service receive an empty
            // string instead of null.
            query ??= string.Empty;
            _searchRepository.SetSearchQuery(query);
            // InProgress is set before any await, so screens show progress while the history write
            // and the search run; both outcomes below replace it.
            _searchRepository.SetSearchState(SearchVisualState.InProgress);

            // Blank or whitespace-only queries are searched but not added to history.
            if (!string.IsNullOrWhiteSpace(query))
            {
                await _historyRepository.AddSearchQueryEntry(query).ConfigureAwait(false);
            }

            // Filters with nothing chosen give null and are dropped; when two give the same key,
            // the first wins, so ToDictionary cannot throw: ("brand","x"), null, ("brand","y")
            // yields {brand: x}.
            var filters = _searchRepository.CurrentSearchFilters
                .Select(f => f.GetSelectedFilter())
                .Where(f => f != null)
                .GroupBy(f => f.Item1)
                .ToDictionary(g => g.Key, g => g.First().Item2);
            // Only the first selected sort is sent; with none selected the sort is null.
            var sort = _searchRepository.CurrentSearchSorts.FirstOrDefault(s => s.IsSelected)?.Value;
            // Any age-gate state other than No counts as true before ToNullIfTrue converts it.
            var isAdult = (_ecomContext.AgeGateAgreement != AgreeState.No).ToNullIfTrue();

            var result = await _searchProductsService
                .ProductsBySearchQuery(query, _ecomContext.ActiveStore.Id, isAdult, new SearchRequestDTO(filters, sort))
                .ConfigureAwait(false);

            if (result.IsFailure)
            {
                // Old results are cleared so products of an earlier query do not stay next to the
                // NotFound state.
                _searchRepository.ClearSearchResults();
                _searchRepository.SetSearchState(SearchVisualState.NotFound);
                return Result.Failure<(List<Product>, SearchResult), DomainError>(result.Error);
            }

            var searchResult = result.Value;
            // Filters is made non-null so code reading the stored result can iterate it without a
            // check.
            searchResult.Filters ??= new List<SearchFilter>();
            // Products of all categories are flattened into one list; a missing Items or a
            // category with null Products adds nothing, so categories with 2 and 3 products give
            // 5.
            var products = searchResult.Items?.Values.SelectMany(c => c.Products ?? new List<Product>()).ToList()
                           ?? new List<Product>();

            _searchRepository.SetSearchResult(searchResult);
            // The server's selected filters are restored only when it sent them; otherwise the
            // current selection stays.
            if (searchResult.SelectedFilters != null)
            {
                _searchRepository.RestoreSearchFilters(searchResult.SelectedFilters);
            }

            _searchRepository.SetSearchResults(products);
            // A successful search with zero products still returns success but sets NotFound.
            _searchRepository.SetSearchState(products.Count > 0 ? SearchVisualState.Content : SearchVisualState.NotFound);

            return Result.Success<(List<Product>, SearchResult), DomainError>((products, searchResult));
        }

        /// <summary>
        /// Forgets the query, results, filters and sort, and tells the search screens.
        /// </summary>
        public void ResetSearchState()
        {
            _searchRepository.SetSearchQuery(string.Empty);
            _searchRepository.ClearSearchResults();
            _searchRepository.ClearSearchFilters();
            _searchRepository.ResetSearchSort();
            // The state ends as Content rather than NotFound, and the event fires only after the
            // repository is emptied, so listeners see the reset state.
            _searchRepository.SetSearchState(SearchVisualState.Content);

            OnSearchReset?.Invoke(this, EventArgs.Empty);
        }
    }
}
