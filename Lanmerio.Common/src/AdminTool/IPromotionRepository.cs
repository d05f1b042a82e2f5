/*
 * Fetches promotions by regionFiasId, store id and segments, and extra promotions by regionFiasId,
 * each as a Result carrying a DomainError.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.AdminTool
{
    public interface IPromotionRepository
    {
        Task<Result<List<Promotion>, DomainError>> Promotions(string regionFiasId, string storeId, List<string> segments);

        Task<Result<List<ExtraPromotion>, DomainError>> ExtraPromotions(string regionFiasId);
    }
}
