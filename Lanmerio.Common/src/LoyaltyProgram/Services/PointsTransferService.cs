/*
 * Sends point transfers through the loyalty API, either to another user identified by phone number
 * or to the fund. Each call first loads the saved token. A token failure returns at once, wrapped
 * in a PointsTransactionError, and no network request is made. Otherwise the API call runs through
 * the request executor, which supplies the t argument. On success the response DTO is kept
 * unchanged; on failure the error becomes a PointsTransactionError built from its base domain
 * form.
 */
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Custom;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Base.Errors.Service;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram.Dtos;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using CSharpFunctionalExtensions;
using System.Threading.Tasks;

namespace Lanmerio.Common.LoyaltyProgram.Services
{
    public class PointsTransferService : IPointsTransferService
    {
        private readonly ILoyaltyProgramApi _loyaltyProgramApi;
        private readonly ITokenService _tokenService;
        private readonly IRequestExecutor _requestExecutor;

        public PointsTransferService(ILoyaltyProgramApi loyaltyProgramApi,
            ITokenService tokenService,
            IRequestExecutor requestExecutor)
        {
            _loyaltyProgramApi = loyaltyProgramApi;
            _tokenService = tokenService;
            _requestExecutor = requestExecutor;
        }

        public async Task<Result<PointsTransferResponseDto, PointsTransactionError>> PointsTransferToAnotherUserAsync(
            long phoneNumber, int amount)
        {
            // ConfigureAwait(false) lets the rest of the method continue without returning to the
            // caller's context.
            var tokenResult = await _tokenService.SavedToken80().ConfigureAwait(false);

            if (tokenResult.IsFailure)
            {
                return Result.Failure<PointsTransferResponseDto, PointsTransactionError>(
                    new PointsTransactionError(tokenResult.Error));
            }

            // The (string) cast uses the token value's explicit conversion to get the token text
            // passed to the API.
            return (await _requestExecutor.Execute(
                        t => _loyaltyProgramApi.PointsTransferToAnotherUser((string)tokenResult.Value, phoneNumber, amount, t))
                    .ConfigureAwait(false))
                .Map(dto => dto, err => new PointsTransactionError(err.ToBaseDomainError()));
        }

        public async Task<Result<PointsTransferResponseDto, PointsTransactionError>> PointsTransferToLanmerioFund(int amount)
        {
            var tokenResult = await _tokenService.SavedToken80().ConfigureAwait(false);

            if (tokenResult.IsFailure)
            {
                return Result.Failure<PointsTransferResponseDto, PointsTransactionError>(
                    new PointsTransactionError(tokenResult.Error));
            }

            // Follows the same token-first flow as the transfer to another user, but sends only
            // the amount.
            var result = await _requestExecutor.Execute(
                t => _loyaltyProgramApi.PointsTransferToLanmerioFund((string)tokenResult.Value, amount, t)).ConfigureAwait(false);
            if (result.IsFailure && result.Error.Message == string.Empty)
            {
                return result
                    .Map(dto => dto, err => new PointsTransactionError(err.ToBaseDomainError()));
            }

            return result
                .Map(dto => dto, err => new PointsTransactionError(err.ToBaseDomainError()));
        }
    }
}
