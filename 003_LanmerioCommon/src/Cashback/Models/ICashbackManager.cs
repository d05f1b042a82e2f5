using System.Threading.Tasks;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Base.Errors.Domain;

namespace Lanmerio.Common.Cashback.Models
{
    public interface ICashbackManager
    {
        Task<Result<CashbackBalance, DomainError>> GetAwailableBalanceAsync();
    }
}
