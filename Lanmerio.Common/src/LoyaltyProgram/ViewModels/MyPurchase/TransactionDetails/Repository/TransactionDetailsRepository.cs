/*
 * Exposes transaction details through the repository interface by forwarding the transaction id to
 * the details service and returning its Result of details or DomainError.
 */
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.LoyaltyProgram.Models;
using Lanmerio.Common.LoyaltyProgram.Services.TransactionDetails;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase.TransactionDetails.Repository
{
    public class TransactionDetailsRepository : ITransactionDetailsRepository
    {
        private readonly ITransactionDetailsService _transactionDetailsService;

        public TransactionDetailsRepository(ITransactionDetailsService transactionDetailsService)
        {
            _transactionDetailsService = transactionDetailsService;
        }

        /// <summary>
        /// No mapping happens here; a failure reaches the caller as a failed Result from the
        /// service.
        /// </summary>
        public async Task<Result<LoyaltyTransactionDetails, DomainError>> GetPurchaseDetails(string transactionId)
        {
            return await _transactionDetailsService.GetTransactionDetails(transactionId);
        }
    }
}
