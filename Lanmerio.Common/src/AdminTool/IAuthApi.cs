using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool.DTO;
using Refit;

namespace Lanmerio.Common.AdminTool
{
    /// <summary>
    /// Exchanges the device's udid for the key the other admin tool calls carry.
    /// </summary>
    public interface IAuthApi
    {
        [Post("/auth/udid")]
        Task<UdidDto> Udid([Body] UdidPayload udid, CancellationToken cancellationToken = default);
    }
}
