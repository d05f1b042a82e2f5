using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool.DTO;
using Refit;

namespace Lanmerio.Common.AdminTool
{
    /// <summary>
    /// Admin tool start-up endpoints. The udid key goes in the Authorization header as given.
    /// </summary>
    public interface IAdminToolApi
    {
        [Post("/initialize")]
        Task<InitializationDto> Initialize([Body] UdidPayload udid, [AliasAs("store_id")] string storeId, [AliasAs("region_fias_id")] string regionFiasId, [Header("User-Agent")] string userAgent, CancellationToken cancellationToken = default);

        [Get("/app-config")]
        Task<AppConfigDto> AppConfig([Header("Authorization")] string token, [Header("User-Agent")] string userAgent, CancellationToken cancellationToken = default);
    }
}
