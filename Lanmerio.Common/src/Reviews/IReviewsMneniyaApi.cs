/*
 * Refit contract for posting a review to the external review service.
 */
using System.Threading;
using System.Threading.Tasks;
using Refit;

namespace Lanmerio.Common.Reviews
{
    public partial interface IReviewsMneniyaApi
    {
        /// <summary>
        /// clientId and sku go in the query string, and the body is serialized as JSON.
        /// </summary>
        [Headers("Content-Type: application/json", "Accept: application/json")]
        [Post("/api/external/add")]
        Task<AddReviewResponseDto> AddReview([Query] string clientId, [Query] string sku, [Body(BodySerializationMethod.Serialized)] AddReviewRequestDto body, CancellationToken token = default);
    }
}
