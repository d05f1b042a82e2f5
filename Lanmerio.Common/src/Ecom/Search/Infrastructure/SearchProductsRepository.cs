/*
 * Holds the shared state of a product search for the UI: the query, the visual state, the raw
 * result, the product list, the filter view models, a working copy of those filters and the sort
 * options. All of the lists are observable collections that views can bind to. SetSearchResult
 * turns a server result's filters into view models, either updating the existing ones in place or
 * rebuilding the list while keeping earlier selections. RestoreSearchFilters reapplies saved
 * selections taken from JSON-deserialized values. Filter view models are built with this
 * repository, and OnFilterChanged raises FilterChanged, which SetSearchResult also fires after an
 * in-place update.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanmerio.Common.Ecom.Search.FilterViewModels;
using Lanmerio.Common.Ecom.Search.Models;
using Lanmerio.Common.Extensions;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Common.Ecom.Search.Infrastructure
{
    public class SearchProductsRepository : INotifyPropertyChanged
    {
        public SearchProductsRepository()
        {
            // Only the first option, with value "default", starts selected, and ResetSearchSort
            // returns the list to that same state.
            var sorts = new ObservableRangeCollection<SortItemViewModel>();
            sorts.Add(new SortItemViewModel("По популярности", "default", true));
            sorts.Add(new SortItemViewModel("Сначала дешевле", "priceasc", false));
            sorts.Add(new SortItemViewModel("Сначала дороже", "pricedesc", false));
            sorts.Add(new SortItemViewModel("По размеру скидки", "discountPercent", false));
            sorts.Add(new SortItemViewModel("По размеру кэшбэка", "cashbackValue", false));
            
            CurrentSearchSorts = sorts;
        }
        
        public event PropertyChangedEventHandler PropertyChanged;

        public string CurrentSearchQuery { get; private set; } = string.Empty;
        public SearchVisualState CurrentSearchState { get; private set; }
        public SearchResult SearchResult { get; private set; } = new SearchResult();

        public event EventHandler<BaseFilterItemViewModel> FilterChanged;

        public ObservableRangeCollection<ProducModels.Product> CurrentSearchResults { get; private set; } =
            new ObservableRangeCollection<ProducModels.Product>();

        public ObservableRangeCollection<BaseFilterItemViewModel> CurrentSearchFilters { get; private set; } =
            new ObservableRangeCollection<BaseFilterItemViewModel>();

        /// <summary>
        /// Holds the copies made by GetSearchFiltersCopy, kept apart from CurrentSearchFilters;
        /// SetSearchResult and RestoreSearchFilters can work on it through their optional
        /// targetFilters argument.
        /// </summary>
        public ObservableRangeCollection<BaseFilterItemViewModel> CurrentSearchFiltersCopy { get; private set; } =
            new ObservableRangeCollection<BaseFilterItemViewModel>();

        public ObservableRangeCollection<SortItemViewModel> CurrentSearchSorts { get; private set; }

        public void SetSearchResults(List<ProducModels.Product> products)
        {
            CurrentSearchResults.ReplaceRange(products);
        }

        public void ClearSearchResults()
        {
            CurrentSearchResults.Clear();
            // The raw result is reset as well, so a stale result is not left beside an empty
            // product list.
            SearchResult = new SearchResult();
        }

        public void SetSearchResult(
            SearchResult result, 
            ObservableRangeCollection<BaseFilterItemViewModel> targetFilters = null)
        {
            // With no target given, the filters for the applied search are the ones updated.
            targetFilters ??= CurrentSearchFilters;

            var filters = result.Filters;
            SearchResult = result;

            // The in-place path runs only when the result has as many filters as the target and
            // every target code appears in the result, e.g. target {brand, price} with result
            // {price, brand}. It keeps the existing view model instances; any other case rebuilds
            // the list.
            if (filters.Count == targetFilters.Count && targetFilters.All(tf => filters.Any(f => f.Code == tf.Code)))
            {
                filters
                    .ForEach(f =>
                    {
                        var existingFilter = targetFilters.FirstOrDefault(tf => tf.Code == f.Code);
                        
                        if (existingFilter == null) return;
                        existingFilter.SetFilter(f);
                    });
                
                // One notification covers the whole batch and carries the first target filter; an
                // empty target raises nothing.
                if (targetFilters.Count > 0) OnFilterChanged(targetFilters.First());
            }
            else
            {
                // On the rebuild path each result filter becomes the view model for its type, and
                // unknown types map to null and pass through SelectNotNull.
                var newFilters = filters
                    .SelectNotNull<SearchFilter, BaseFilterItemViewModel>(f =>
                    {
                        return f.Type switch
                        {
                            SearchFilterType.Range => new RangeFilterItemViewModel(this, f),
                            SearchFilterType.Radio => new RadioFilterItemViewModel(this, f),
                            SearchFilterType.Check => new CheckFilterItemViewModel(this, f),
                            SearchFilterType.MultiCheck => new MultiCheckFilterItemViewModel(this, f),
                            _ => null
                        };
                    })
                    .Select(newFilter =>
                    {
                        // A previous view model with the same code hands its selection to the new
                        // one, so choices survive when the set of filters changes.
                        var f = targetFilters.FirstOrDefault(f => f.Code == newFilter.Code)?.GetSelectedFilter();
                        if (f != null)
                        {
                            newFilter.SetSelectedFilter(f);
                        }

                        return newFilter;
                    })
                    .OrderBy(f => f.Filter.Type)
                    .ThenBy(f => f.Filter.Sort);

                // The new list is sorted by filter type, then by each filter's Sort value, before
                // it replaces the target's contents.
                targetFilters.ReplaceRange(newFilters);
            }
        }

        /// <summary>
        /// Keys are filter codes, and values are expected in the shapes JSON deserialization
        /// produces (a JArray or a string). Keys with no matching view model, and filter types
        /// outside the four handled, are skipped.
        /// </summary>
        public void RestoreSearchFilters(
            Dictionary<string, object> selectedFilters, 
            ObservableRangeCollection<BaseFilterItemViewModel> targetFilters = null)
        {
            targetFilters ??= CurrentSearchFilters;
            
            foreach (var selectedFilter in selectedFilters)
            {
                var filterVm = targetFilters.FirstOrDefault(f => f.Code == selectedFilter.Key);
                if (filterVm?.Filter.Type == SearchFilterType.Check)
                {
                    // Check filters take the stored value unchanged.
                    filterVm.SetSelectedFilter(Tuple.Create(selectedFilter.Key, selectedFilter.Value));
                }
                else if (filterVm?.Filter.Type == SearchFilterType.Range)
                {
                    // The range bounds are the first and last array elements read as strings, e.g.
                    // ["100", "5000"] gives min 100 and max 5000; a value that is not an array
                    // leaves both null.
                    var minStr = (selectedFilter.Value as JArray)?.FirstOrDefault().ToObject<string>();
                    var maxStr = (selectedFilter.Value as JArray)?.LastOrDefault().ToObject<string>();

                    // If either bound fails to parse as an int, this filter is skipped and the
                    // loop moves on.
                    if (!int.TryParse(minStr, out var min) || !int.TryParse(maxStr, out var max)) continue;
                    filterVm.SetSelectedFilter(Tuple.Create<string, object>(selectedFilter.Key, new [] { min, max }));
                }
                else if (filterVm?.Filter.Type == SearchFilterType.MultiCheck)
                {
                    var obj = selectedFilter.Value;
                    // MultiCheck accepts either an array of codes or a single string, which is
                    // wrapped into a one-element array so SetSelectedFilter gets a string[] in
                    // both cases; other value types are ignored.
                    switch (obj)
                    {
                        case JArray array:
                            var arr = array.ToObject<string[]>();
                            filterVm.SetSelectedFilter(Tuple.Create<string, object>(selectedFilter.Key,  arr));
                            break;
                        case string str:
                            var stringList = new List<string> {str};
                            filterVm.SetSelectedFilter(Tuple.Create<string, object>(selectedFilter.Key, stringList.ToArray()));
                            break;
                    }
                }
                else if (filterVm?.Filter.Type == SearchFilterType.Radio)
                {
                    // A value that is not an array yields a null array, which is still passed on.
                    var arr = ((selectedFilter.Value as JArray))?.ToObject<string[]>();
                    filterVm.SetSelectedFilter(Tuple.Create<string, object>(selectedFilter.Key, arr));
                }
            }
        }

        public void ClearSearchFilters()
        {
            CurrentSearchFilters.Clear();
            // Both the applied list and the working copy are emptied.
            CurrentSearchFiltersCopy.Clear();
        }

        public void ResetSearchSort()
        {
            // Selects exactly the option whose value is "default" and deselects every other one.
            CurrentSearchSorts.ForEach(s => s.IsSelected = s.Value == "default");
        }

        public ObservableRangeCollection<BaseFilterItemViewModel> GetSearchFiltersCopy()
        {
            // Each call rebuilds the copy from the current filters, discarding earlier edits to
            // it, and returns the same collection instance.
            CurrentSearchFiltersCopy.ReplaceRange(CurrentSearchFilters.Select(f => f.Copy()));
            return CurrentSearchFiltersCopy;
        }

        public void SetSearchQuery(string query)
        {
            CurrentSearchQuery = query;
        }

        public void SetSearchState(SearchVisualState state)
        {
            CurrentSearchState = state;
        }

        public void OnFilterChanged(BaseFilterItemViewModel filter)
        {
            FilterChanged?.Invoke(this, filter);
        }
    }
}
