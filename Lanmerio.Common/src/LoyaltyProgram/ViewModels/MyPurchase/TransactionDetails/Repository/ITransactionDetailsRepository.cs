/*
 * Declares an asynchronous lookup of one loyalty purchase's details from a string, giving either
 * the details or a domain error.
 */
using System.Threading.Tasks;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.LoyaltyProgram.Models;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase.TransactionDetails.Repository
{
    public interface ITransactionDetailsRepository
    {
        Task<Result<LoyaltyTransactionDetails, DomainError>> GetPurchaseDetails(string transactionDetails);
    }
}
