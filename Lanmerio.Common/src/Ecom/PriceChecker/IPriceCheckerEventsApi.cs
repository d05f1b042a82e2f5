/*
 * Refit interface that posts price checker events. The two overloads share one route and differ
 * only in the type of the body. Both reply with a list of ean and product pairs.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Ecom.PriceChecker.Dto;
using Refit;

namespace Lanmerio.Common.Ecom.PriceChecker
{
    /// <summary>
    /// Reports price checker events; the token is sent as the Authorization header.
    /// </summary>
    public interface IPriceCheckerEventsApi
    {
        [Post("/price-checker/events")]
        Task<List<PriceCheckerResponseDto>> Events([Header("Authorization")] string token, [Body] PriceCheckerMiddleWareEventDto requestDto, CancellationToken cancellationToken = default);

        /// <summary>
        /// The compiler picks this overload by the body's static type; the route is the same as
        /// above.
        /// </summary>
        [Post("/price-checker/events")]
        Task<List<PriceCheckerResponseDto>> Events([Header("Authorization")] string token, [Body] PriceCheckerMiddleWareEventDtoAfterOpenPricechecker requestDto, CancellationToken cancellationToken = default);
    }
}
