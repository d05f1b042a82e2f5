using System.Threading.Tasks;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Base.Errors.Domain;

namespace Lanmerio.Common.Cashback.Models
{
    public interface ICahsbackService
    {
        Task<Result<CashbackBalance, DomainError>> GetAwailableCashbackBalanceAsync(string token, int magentoId);
    }
}
