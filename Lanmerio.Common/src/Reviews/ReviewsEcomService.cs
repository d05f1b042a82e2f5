/*
 * Wraps the IReviewsEcomApi calls for checking whether a review may be added, uploading review
 * images and creating a review. Each method runs its call through
 * IRequestExecutor.ExecuteWithToken at TokenLevel.L80, which hands the lambda an access token. The
 * response DTO is kept as the success value, and any error is turned into a DomainError with
 * ToBaseDomainError.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using CSharpFunctionalExtensions;
using Refit;

namespace Lanmerio.Common.Reviews
{
    public class ReviewsEcomService
    {
        private IRequestExecutor _requestExecutor;
        private IReviewsEcomApi _reviewsEcomApi;
        
        public ReviewsEcomService(IReviewsEcomApi reviewsEcomApi,
            IRequestExecutor requestExecutor)
        {
            _reviewsEcomApi = reviewsEcomApi;
            _requestExecutor = requestExecutor;
        }
        
        public async Task<Result<CheckAddingResponseDto, DomainError>> CheckAdding(int gimaId, string channel)
        {
            // ConfigureAwait(false) lets the mapping run without returning to the caller's
            // synchronization context.
            return (await _requestExecutor
                .ExecuteWithToken(async (cancellationToken, accessToken) =>
                    {
                        // Passes the token's Token string as the Authorization header value.
                        return await _reviewsEcomApi.CheckAdding(accessToken.Token, gimaId, channel);
                    },
                    TokenLevel.L80).ConfigureAwait(false)).Map(dto => dto,
                err => err.ToBaseDomainError());
        }
        
        /// <summary>
        /// addReviewRequestDto here holds the image stream parts that the API sends as the
        /// multipart Files field.
        /// </summary>
        public async Task<Result<UploadImagesResponseDto, DomainError>> UploadImages(
            IEnumerable<StreamPart> addReviewRequestDto)
        {
            return (await _requestExecutor
                .ExecuteWithToken(async (cancellationToken, accessToken) =>
                    {
                        return await _reviewsEcomApi.UploadImages( accessToken, addReviewRequestDto);
                    },
                    TokenLevel.L80).ConfigureAwait(false)).Map(dto => dto,
                err => err.ToBaseDomainError());
        }
        
        public async Task<Result<AddReviewResponseDto, DomainError>> Create(ReviewCreateRequestDto addReviewRequestDto)
        {
            return (await _requestExecutor
                .ExecuteWithToken(async (cancellationToken, accessToken) =>
                    {
                        // Sends the request DTO as given; nothing is checked before the call.
                        return await _reviewsEcomApi.Create(accessToken.Token, addReviewRequestDto);
                    },
                    TokenLevel.L80).ConfigureAwait(false)).Map(dto => dto,
                err => err.ToBaseDomainError());
        }
    }
}
