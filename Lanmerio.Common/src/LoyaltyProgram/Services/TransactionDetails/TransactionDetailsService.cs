/*
 * Fetches the details of one loyalty transaction. It loads the saved token first and returns the
 * token's error unchanged if that fails. Otherwise it calls the API through the request executor,
 * passing the transaction id as given. A successful DTO is mapped into LoyaltyTransactionDetails
 * with LoyaltyProgramMappers.Map, and a failure is turned into its base domain error.
 */
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram.Mappers;
using Lanmerio.Common.LoyaltyProgram.Models;
using Lanmerio.Common.LoyaltyProgram.Services;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.LoyaltyProgram.Services.TransactionDetails
{
    public class TransactionDetailsService : ITransactionDetailsService
    {
        private readonly ILoyaltyProgramApi _api;
        private readonly IRequestExecutor _requestExecutor;
        private readonly ITokenService _tokenService;

        public TransactionDetailsService(ITokenService tokenService, ILoyaltyProgramApi api, IRequestExecutor requestExecutor)
        {
            _api = api;
            _requestExecutor = requestExecutor;
            _tokenService = tokenService;
        }
        public async Task<Result<LoyaltyTransactionDetails, DomainError>> GetTransactionDetails(string transactionId)
        {
            var tokenResult = await _tokenService.SavedToken80().ConfigureAwait(false);

            if (tokenResult.IsFailure)
            {
                return Result.Failure<LoyaltyTransactionDetails, DomainError>(tokenResult.Error);
            }

            // Both branches of Map produce the same DomainError type as the token failure above,
            // so callers see one error type whichever step failed.
            var result = (await _requestExecutor.Execute(t => _api.TransactionDetails((string)tokenResult.Value, transactionId, t))
                    .ConfigureAwait(false)).Map(
                dto => LoyaltyProgramMappers.Map(dto),
                err => err.ToBaseDomainError());

            return result;
        }
    }
}
