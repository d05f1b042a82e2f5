/*
 * Fetches the available cashback balance for the signed-in user. It first obtains a saved token,
 * then, if a profile is loaded, asks the cashback service for the balance using that token and the
 * profile's account id. Token and service failures come back as a failed Result carrying a
 * DomainError, not as exceptions.
 */
using System;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Cashback.Models;
using Lanmerio.Common.PersonalCabinet;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Cashback
{
    public class CashbackManager : ICashbackManager
    {
        private readonly IUserContext _userContext;
        
        private readonly ICahsbackService _cahsbackService;
        
        private readonly ITokenService _tokenService;
        
        public CashbackManager(IUserContext userContext,
            ICahsbackService cahsbackService, ITokenService tokenService)
        {
            _userContext = userContext;
            _cahsbackService = cahsbackService;
            _tokenService = tokenService;
        }

        public async Task<Result<CashbackBalance, DomainError>> GetAwailableBalanceAsync()
        {
            var savedToken = await _tokenService.SavedToken80();

            if (savedToken.IsFailure)
            {
                // A failed token lookup ends the call early, and no balance request is sent.
                return Result.Failure<CashbackBalance, DomainError>(savedToken.Error);
            }

            // With a null profile the service call is skipped and the result stays a failure.
            var balanceResult =
                Result.Failure<CashbackBalance, DomainError>(new NoDataError());
            // Example: with no profile loaded the result stays the NoDataError failure set just
            // above, and the caller gets that error back.
            if (_userContext.Profile != null)
            {
                balanceResult =  await _cahsbackService.GetAwailableCashbackBalanceAsync(savedToken.Value.Token, 
                    _userContext.Profile.MagentoAccountId);
            }

            if (balanceResult.IsFailure)
            {
                // The service's error is passed through unchanged.
                return Result.Failure<CashbackBalance, DomainError>(balanceResult.Error);
            }

            return Result.Success<CashbackBalance, DomainError>(balanceResult.Value);
        }
    }
}
