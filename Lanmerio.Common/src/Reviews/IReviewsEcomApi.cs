/*
 * Refit contract for the ecom review endpoints. Each call takes the Authorization header value
 * from its caller.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Refit;

namespace Lanmerio.Common.Reviews
{
    public partial interface IReviewsEcomApi
    {
        [Post("/v1/ashan/add")]
        Task<AddReviewResponseDto> Create([Header("Authorization")] string accessToken, [Body] ReviewCreateRequestDto body, CancellationToken token = default);

        /// <summary>
        /// Multipart upload in which every stream is sent under the form field name Files.
        /// </summary>
        [Multipart]
        [Post("/v1/ashan/images/upload")]
        Task<UploadImagesResponseDto> UploadImages(
            [Header("Authorization")] string accessToken,
            [AliasAs("Files")]IEnumerable<StreamPart> streams,
            CancellationToken token = default);
    }
}
