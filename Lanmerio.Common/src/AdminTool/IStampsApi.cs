/*
 * A Refit interface for two GET endpoints, /sections/visible and /informers, each read into its
 * DTO and cancellable through the optional token.
 */
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool.DTO;
using Refit;

namespace Lanmerio.Common.AdminTool
{
    public interface IStampsApi
    {
        [Get("/sections/visible")]
        Task<SectionVisibleDto> SectionVisible(CancellationToken cancellationToken = default);

        [Get("/informers")]
        Task<InformersDto> GetInformers(CancellationToken cancellationToken = default);
    }
}
