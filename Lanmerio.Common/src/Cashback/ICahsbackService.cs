/*
 * Balance lookup for which the caller supplies the token and magentoId; a failure comes back as a
 * domain error.
 */
using System.Threading.Tasks;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Cashback.Models;

namespace Lanmerio.Common.Cashback
{
    public interface ICahsbackService
    {
        Task<Result<CashbackBalance, DomainError>> GetAwailableCashbackBalanceAsync(string token, int magentoId);
    }
}
