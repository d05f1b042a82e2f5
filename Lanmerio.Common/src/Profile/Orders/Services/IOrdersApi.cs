using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Profile.Orders.Dto;
using Refit;

namespace Lanmerio.Common.Profile.Orders.Services
{
    /// <summary>
    /// The user's orders in the online shop; the L80 token goes in the Authorization header.
    /// </summary>
    [Headers("Accept: application/json")]
    public interface IOrdersApi
    {
        [Get("/orders")]
        Task<OrdersDto> Orders([Header("Authorization")] string token80, [AliasAs("page")] int pageIndex, [AliasAs("page_size")] int pageSize, CancellationToken cancellationToken = default);

        [Get("/orders/{orderId}")]
        Task<OrderApiDto> Order([Header("Authorization")] string token80, int orderId, CancellationToken cancellationToken = default);

        [Post("/orders/{orderId}/cancel")]
        Task<CancelOrderResponseDto> Cancel([Header("Authorization")] string token80, int orderId, [Body] CancelOrderRequestDto request, CancellationToken cancellationToken = default);

        /// <summary>
        /// The shopper has come for the order; the answer is the order as the shop now has it.
        /// </summary>
        [Post("/orders/{orderId}/arrival")]
        Task<OrderApiDto> Arrival([Header("Authorization")] string token80, int orderId, [Body] OrderArrivalRequestDto request, CancellationToken cancellationToken = default);
    }
}
