/*
 * Balance lookup with no arguments; CashbackCacheService calls it and falls back to the cache when
 * it fails.
 */
using System.Threading.Tasks;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Cashback.Models;

namespace Lanmerio.Common.Cashback
{
    public interface ICashbackManager
    {
        Task<Result<CashbackBalance, DomainError>> GetAwailableBalanceAsync();
    }
}
