using System.Threading;
using System.Threading.Tasks;
using Refit;

namespace Lanmerio.Common.Reviews
{
    public partial interface IReviewsEcomApi
    {
        /// <summary>
        /// Whether the signed-in shopper may review the product with this gimaId on the channel
        /// ("online" or "offline").
        /// </summary>
        [Get("/v1/ashan/check")]
        Task<CheckAddingResponseDto> CheckAdding([Header("Authorization")] string accessToken, int gimaId, string channel, CancellationToken token = default);
    }
}
