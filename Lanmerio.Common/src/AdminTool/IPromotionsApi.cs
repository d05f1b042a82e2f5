using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool.DTO;
using Refit;

namespace Lanmerio.Common.AdminTool
{
    /// <summary>
    /// Banners of a region and store; each segment code goes as its own "segments" query value.
    /// </summary>
    public interface IPromotionsApi
    {
        [Get("/promotions")]
        Task<List<PromotionDto>> Promotions([Header("Authorization")] string token, [AliasAs("region_fias_id")] string fiasId, [AliasAs("store_id")] string storeId, [Query(CollectionFormat.Multi), AliasAs("segments")] IEnumerable<string> segmentCodes, [Header("User-Agent")] string userAgent, CancellationToken cancellationToken = default);

        [Get("/promotions/extra")]
        Task<List<ExtraPromotionDto>> ExtraPromotions([Header("Authorization")] string token, [AliasAs("region_fias_id")] string fiasId, CancellationToken cancellationToken = default);
    }
}
