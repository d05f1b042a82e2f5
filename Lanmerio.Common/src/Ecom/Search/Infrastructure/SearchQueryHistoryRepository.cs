/*
 * Keeps the user's recent search queries, newest first, in an observable list that is loaded once
 * from the cache and written back to it after every change. GetSearchQueryHistory loads the list
 * lazily and then returns the same instance, so views bound to it see later additions and
 * removals.
 */
using System.Threading.Tasks;
using Lanmerio.Common.Cache;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.Ecom.Search.Infrastructure
{
    public class SearchQueryHistoryRepository
    {
        private const int SEARCH_HISTORY_ENTRIES_MAX = 20;
        private const string CacheKey = "Search_query_history";

        private readonly ICache _cache;
        private ObservableRangeCollection<string> _queryHistory;

        public SearchQueryHistoryRepository(ICache cache)
        {
            _cache = cache;
        }

        public async Task AddSearchQueryEntry(string entry)
        {
            var history = _queryHistory ?? await GetSearchQueryHistory();
            
            // Trims to 19 entries before adding. With 20 stored and a new query, the last entry is
            // dropped and the list ends at 20 again; the trim runs even when the query is already
            // present.
            while (history.Count >= SEARCH_HISTORY_ENTRIES_MAX)
            {
                history.RemoveAt(history.Count - 1);
            }

            // Matching ignores case, so an existing entry is moved to the top instead of being
            // added twice.
            var existingEntryIndex = history.IndexOfIgnoreCase(entry);
            if (existingEntryIndex >= 0)
            {
                if (history.Count > 1) history.Move(existingEntryIndex, 0);
            }
            else
            {
                history.Insert(0, entry);
            }
            
            await _cache.Save(CacheKey, history);
        }

        public async Task<ObservableRangeCollection<string>> GetSearchQueryHistory()
        {
            if (_queryHistory != null) return _queryHistory;
            
            var history = await _cache.TryGet<System.Collections.Generic.List<string>>(CacheKey);
            _queryHistory = new ObservableRangeCollection<string>(history ?? new System.Collections.Generic.List<string>());
            return _queryHistory;
        }

        public async Task RemoveSearchHistoryItem(string entry)
        {
            if (_queryHistory == null) await GetSearchQueryHistory();
            
            // Removal uses the list's default string equality, which is case-sensitive.
            _queryHistory.Remove(entry);
            await _cache.Save(CacheKey, _queryHistory);
        }

        public async Task ClearSearchHistory()
        {
            // Clearing in place empties any views bound to the old list. Dropping the field makes
            // the next read reload from the cache, which is empty by then.
            _queryHistory?.Clear();
            _queryHistory = null;

            await _cache.Remove(CacheKey);
        }
    }
}
