/*
 * Fetches all expiration batches of the user's points through IRequestExecutor with an L80 token
 * and maps each DTO to an ExpirationPointsEntity. Unlike
 * LoyaltyManager.GetExpirationPointsAndDate, it keeps every batch, whether past, zero or of any
 * type, and sets no connection flag.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram.Mappers;
using Lanmerio.Common.LoyaltyProgram.Models;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet.DomainModels;

namespace Lanmerio.Common.LoyaltyProgram.Services
{
    /// <summary>
    /// Every batch of the user's points with its expiration date.
    /// </summary>
    public class LoyaltyPointsExpirationService : ILoyaltyPointsExpirationService
    {
        private readonly ILoyaltyProgramApi _api;
        private readonly IRequestExecutor _requestExecutor;

        public LoyaltyPointsExpirationService(ILoyaltyProgramApi api, IRequestExecutor requestExecutor)
        {
            _api = api;
            _requestExecutor = requestExecutor;
        }

        public async Task<Result<IEnumerable<ExpirationPointsEntity>, DomainError>> GetPointsExpirationsAsync()
        {
            // No cancellation token is passed here, so this class sets no timeout.
            var result = await _requestExecutor.ExecuteWithToken(
                (ct, token) => _api.ExpirationPoints((string)token, ct), TokenLevel.L80).ConfigureAwait(false);

            // ToList runs the mapping once, now, rather than each time the caller enumerates the
            // result.
            return result.Map(
                dtos => (IEnumerable<ExpirationPointsEntity>)dtos.Select(dto => dto.Map()).ToList(),
                err => err.ToBaseDomainError());
        }
    }
}
