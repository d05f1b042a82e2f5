/*
 * Returns every expiring batch of the user's loyalty points as ExpirationPointsEntity items, or a
 * DomainError when the request fails.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.LoyaltyProgram.Models;

namespace Lanmerio.Common.LoyaltyProgram.Services
{
    public interface ILoyaltyPointsExpirationService
    {
        Task<Result<IEnumerable<ExpirationPointsEntity>, DomainError>> GetPointsExpirationsAsync();
    }
}
