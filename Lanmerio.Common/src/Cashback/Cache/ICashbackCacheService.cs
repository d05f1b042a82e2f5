using System.Threading.Tasks;
using Lanmerio.Common.Cashback.Models;

namespace Lanmerio.Common.Cashback.Cache
{
    /// <summary>
    /// The last known cashback balance, kept across launches; null while none is known.
    /// </summary>
    public interface ICashbackCacheService
    {
        decimal? CashbackBalance { get; }

        Task UpdateAsync(CashbackBalance balance);

        /// <summary>
        /// Asks the server; when it cannot answer, the cached balance stays.
        /// </summary>
        Task UpdateOrCacheAsync();
    }
}
