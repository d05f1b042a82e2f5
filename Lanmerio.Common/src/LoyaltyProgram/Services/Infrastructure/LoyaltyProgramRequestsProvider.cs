/*
 * Builds request DTOs for loyalty-program calls from the saved token and the current user's
 * profile. The common request pairs the access token with a fixed source code. Both card
 * enrollment requests start from one shared rollout DTO filled from the profile, and the
 * plastic-card variant adds the card number and CVC on top. The block request has the same content
 * on every call.
 */
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.LoyaltyProgram.Dtos;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.LoyaltyProgram.Models;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using System.Linq;
using System.Threading.Tasks;

namespace Lanmerio.Common.LoyaltyProgram.Services.Infrastructure
{
    public class LoyaltyProgramRequestsProvider : ILoyaltyProgramRequestsProvider
    {
        private readonly ITokenService _tokenService;
        private readonly IUserContext _userContext;
        /// <summary>
        /// The source code sent with every common request built here.
        /// </summary>
        private readonly string _mobileSideSourceCode = "1";

        public LoyaltyProgramRequestsProvider(ITokenService tokenService, IUserContext userContext)
        {
            _tokenService = tokenService;
            _userContext = userContext;
        }

        public async Task<Result<LoyaltyProgramCommonRequestDto, DomainError>> GetLoyaltyProgramRequestDto()
        {
            var token = await _tokenService.SavedToken80();

            // A token failure is passed on unchanged as the DomainError, and no DTO is built.
            if (token.IsFailure)
            {
                return Result.Failure<LoyaltyProgramCommonRequestDto, DomainError>(token.Error);
            }

            var dto = new LoyaltyProgramCommonRequestDto { AccessToken = token.Value.Token, Source = _mobileSideSourceCode };

            return Result.Success<LoyaltyProgramCommonRequestDto, DomainError>(dto);
        }

        public LoyaltyCardRolloutDto GetVirtualCardEnrollmentDto()
        {
            return GetBasicRolloutDto();
        }

        public LoyaltyCardBlockDto GetLoyaltyCardBlockDto()
        {
            // Always marks the block as non-fraud and sends a fixed reason text.
            return new LoyaltyCardBlockDto()
            {
                Fraud = false,
                Reason = "Заблокирована клиентом"
            };
        }

        /// <summary>
        /// Starts from the same profile-based DTO as the virtual card, then adds the card's number
        /// and CVC. The card argument is dereferenced without a check, so it must not be null.
        /// </summary>
        public LoyaltyCardRolloutDto GetPlasticCardEnrollmentDto(LoyaltyCardEntity card)
        {
            var basicRolloutDto = GetBasicRolloutDto();

            basicRolloutDto.CardNumber = card.CardNumber;
            basicRolloutDto.CvcCode = card.Cvc;

            return basicRolloutDto;
        }

        private LoyaltyCardRolloutDto GetBasicRolloutDto()
        {
            // FirstName is copied as is. LastName is cut to one letter: a last name starting with
            // "K" gives "K". A blank last name falls back to the first letter of the first name,
            // so "Anna" gives "A", and gives null if the first name is empty too. BirthDate is
            // formatted as yyyy-MM-dd, for example 1990-03-07, or is null when there is no
            // birthday. Permissions start as a new default object.
            var dto = new LoyaltyCardRolloutDto
            {
                FirstName = _userContext.Profile?.FirstName,
                LastName = string.IsNullOrWhiteSpace(_userContext.Profile?.LastName) ? (string.IsNullOrEmpty(_userContext.Profile?.FirstName) ? null : _userContext.Profile.FirstName.Substring(0, 1)) : _userContext.Profile?.LastName.ToArray().FirstOrDefault().ToString(),
                BirthDate = _userContext.Profile?.Birthday?.ToString("yyyy-MM-dd"),
                Permissions = new LoyaltyCardRolloutPermissionsDto()
            };

            return dto;
        }
    }
}
