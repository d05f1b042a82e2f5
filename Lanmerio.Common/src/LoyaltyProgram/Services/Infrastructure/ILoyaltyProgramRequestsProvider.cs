/*
 * Supplies the DTOs for loyalty program requests: a common request fetched asynchronously that can
 * fail with a DomainError, and synchronously built DTOs for virtual or plastic card enrollment and
 * for card blocking.
 */
using System.Threading.Tasks;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.LoyaltyProgram.Dtos;
using Lanmerio.Common.LoyaltyProgram.Models;

namespace Lanmerio.Common.LoyaltyProgram.Services.Infrastructure
{
    public interface ILoyaltyProgramRequestsProvider
    {
        Task<Result<LoyaltyProgramCommonRequestDto, DomainError>> GetLoyaltyProgramRequestDto();

        LoyaltyCardRolloutDto GetVirtualCardEnrollmentDto();

        LoyaltyCardBlockDto GetLoyaltyCardBlockDto();

        LoyaltyCardRolloutDto GetPlasticCardEnrollmentDto(LoyaltyCardEntity card);
    }
}
