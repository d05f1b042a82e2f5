/*
 * Refit interface for the three feedback calls: posting a message as JSON, uploading one file as
 * multipart, and reading the form's config.
 */
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Feedback.DTO;
using Refit;

namespace Lanmerio.Common.Feedback
{
    /// <summary>
    /// The feedback form's endpoints; every call carries the udid key as the Authorization header.
    /// </summary>
    public interface IFeedbackApi
    {
        /// <summary>
        /// The token is sent unchanged as the Authorization header value; no scheme prefix is added
        /// here.
        /// </summary>
        [Post("/feedback")]
        Task<FeedbackResponseDto> Feedback([Body] FeedbackMessage feedback, [Header("Authorization")] string token, CancellationToken cancellationToken = default);

        /// <summary>
        /// The stream is sent as the multipart part named file.
        /// </summary>
        [Multipart]
        [Post("/feedback/attachments")]
        Task<FeedbackAttachmentResponseDto> FeedbackAttachment([AliasAs("file")] StreamPart stream, [Header("Authorization")] string token, CancellationToken cancellationToken = default);

        [Get("/feedback/config")]
        Task<FeedbackConfigResponseDto> Config([Header("Authorization")] string token, CancellationToken cancellationToken = default);
    }
}
