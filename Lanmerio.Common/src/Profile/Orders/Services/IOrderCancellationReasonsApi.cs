/*
 * Refit client for the order cancellation reasons: a JSON GET whose Authorization header carries
 * the given token unchanged.
 */
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Profile.Orders.Dto;
using Refit;

namespace Lanmerio.Common.Profile.Orders.Services
{
    [Headers("Accept: application/json")]
    public interface IOrderCancellationReasonsApi
    {
        [Get("/orders/cancellation-reasons")]
        Task<PossibleOrderCancellationReasonsDto> Reasons([Header("Authorization")] string token80, CancellationToken cancellationToken = default);
    }
}
