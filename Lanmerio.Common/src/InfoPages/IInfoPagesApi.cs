/*
 * Declares the admin tool's HTTP endpoints as a Refit interface. Each call is a GET that carries
 * the token and user agent as headers. Every method takes an optional cancellation token, which
 * the repository fills from its request executor.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.InfoPages.DTO;
using Refit;

namespace Lanmerio.Common.InfoPages
{
    /// <summary>
    /// Info pages and FAQ of the admin tool; the udid key goes in the Authorization header as given.
    /// </summary>
    public interface IInfoPagesApi
    {
        [Get("/info-pages")]
        Task<List<InfoResponseDto>> InfoPages([Header("Authorization")] string token, [Header("User-Agent")] string userAgent, CancellationToken cancellationToken = default);

        [Get("/info-pages/{slug}")]
        Task<InfoResponseDto> InfoPage(string slug, [Header("Authorization")] string token, [Header("User-Agent")] string userAgent, CancellationToken cancellationToken = default);

        /// <summary>
        /// AliasAs sends the FAQ type as the query parameter type, for example type=employees.
        /// </summary>
        [Get("/faq")]
        Task<List<FAQResponseDto>> FAQ([AliasAs("type")] string faqType, [Header("Authorization")] string token, [Header("User-Agent")] string userAgent, CancellationToken cancellationToken = default);

        [Get("/tutorials")]
        Task<List<TutorialDto>> Tutorials([Header("Authorization")] string token, [Header("User-Agent")] string userAgent, CancellationToken cancellationToken = default);
    }
}
