/*
 * Loads the details of one loyalty transaction by its id, returning LoyaltyTransactionDetails or a
 * DomainError on failure.
 */
using System.Threading.Tasks;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.LoyaltyProgram.Models;

namespace Lanmerio.Common.LoyaltyProgram.Services.TransactionDetails
{
    public interface ITransactionDetailsService
    {
        Task<Result<LoyaltyTransactionDetails, DomainError>> GetTransactionDetails(string transactionId);
    }
}
