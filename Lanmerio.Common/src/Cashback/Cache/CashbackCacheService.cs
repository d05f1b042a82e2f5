/*
 * Holds the cashback balance in memory and mirrors it to the cache, falling back to the cached
 * copy when the live request fails.
 */
using System.Threading.Tasks;
using Lanmerio.Common.Cache;
using Lanmerio.Common.Cashback.Models;

namespace Lanmerio.Common.Cashback.Cache
{
    public class CashbackCacheService : ICashbackCacheService
    {
        private const string CacheKey = "CashbackBalance";

        private readonly ICashbackManager _cashbackManager;
        private readonly ICache _cache;

        public CashbackCacheService(ICashbackManager cashbackManager, ICache cache)
        {
            _cashbackManager = cashbackManager;
            _cache = cache;
        }

        public decimal? CashbackBalance { get; private set; }

        public async Task UpdateAsync(CashbackBalance balance)
        {
            // The in-memory value is set first; a null balance clears both it and the cached
            // entry.
            CashbackBalance = balance?.Amount;
            if (balance == null)
            {
                await _cache.Remove(CacheKey).ConfigureAwait(false);
                return;
            }

            await _cache.Save(CacheKey, balance).ConfigureAwait(false);
        }

        public async Task UpdateOrCacheAsync()
        {
            var result = await _cashbackManager.GetAwailableBalanceAsync().ConfigureAwait(false);
            if (result.IsSuccess)
            {
                await UpdateAsync(result.Value).ConfigureAwait(false);
                return;
            }

            // After a failed request the cached balance is used, so a failed fetch with 150 cached
            // shows 150; with nothing cached the balance becomes null.
            var cached = await _cache.TryGet<CashbackBalance>(CacheKey).ConfigureAwait(false);
            CashbackBalance = cached?.Amount;
        }
    }
}
