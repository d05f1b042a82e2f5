using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Ecom.DTO;
using Refit;

namespace Lanmerio.Common.Ecom.Cart
{
    /// <summary>
    /// Checkout of the user's cart and the resulting orders; the L80 token is sent as the
    /// Authorization header.
    /// </summary>
    public interface ICheckoutApi
    {
        /// <summary>
        /// The body is checkout state already serialized to JSON, sent as it is.
        /// </summary>
        [Headers("Content-Type: application/json")]
        [Post("/checkout")]
        Task<CheckoutDto> Data([Header("Authorization")] string cmdToken, [Body] string body, CancellationToken cancellationToken = default);

        [Post("/checkout/commit")]
        Task<CheckoutCommitResultDto> Commit([Header("Authorization")] string cmdToken, [Body] CheckoutCommitDto data, CancellationToken cancellationToken = default);

        [Get("/checkout/segment")]
        Task<CheckoutSegmentResponseDto> Segment([Header("Authorization")] string cmdToken, CancellationToken cancellationToken = default);

        [Get("/checkout/points")]
        Task<CheckoutPointsResponseDto> Points([Header("Authorization")] string cmdToken, CancellationToken cancellationToken = default);

        [Get("/orders/{orderId}")]
        Task<OrderDetailsDto> OrderData([Header("Authorization")] string cmdToken, string orderId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Several orders at once; each id is its own orderId query parameter.
        /// </summary>
        [Get("/orders")]
        Task<OrderDetailsDto[]> OrderData([Header("Authorization")] string cmdToken, [Query(CollectionFormat.Multi)] string[] orderId, CancellationToken cancellationToken = default);
    }
}
