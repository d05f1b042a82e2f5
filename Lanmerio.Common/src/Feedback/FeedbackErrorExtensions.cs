/*
 * Turns failed feedback calls into domain errors, taking the server's error messages from the
 * response body when it has any.
 */
using System.Linq;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Base.Errors.Service;
using Lanmerio.Common.Feedback.DTO;

namespace Lanmerio.Common.Feedback
{
    /// <summary>
    /// A refusal carrying "non_field_errors" becomes a FeedbackError with their messages; anything
    /// else maps as ToBaseDomainError does.
    /// </summary>
    public static class FeedbackErrorExtensions
    {
        /// <summary>
        /// Matches only an unsuccessful-status error whose Content and Errors are both non-null and
        /// whose Errors has at least one entry; a null or empty list falls through to the base
        /// mapping.
        /// </summary>
        public static DomainError ToFeedbackError(this ServiceError error) =>
            error is UnsuccessfulStatusCodeError<FeedbackResponseDto> { Content: { Errors: { Length: > 0 } errors } }
                ? ToError(errors)
                : error.ToBaseDomainError();

        public static DomainError ToFeedbackAttachmentError(this ServiceError error) =>
            error is UnsuccessfulStatusCodeError<FeedbackAttachmentResponseDto> { Content: { Errors: { Length: > 0 } errors } }
                ? ToError(errors)
                : error.ToBaseDomainError();

        /// <summary>
        /// Messages are joined with newlines, so entries A and B give A, a newline, then B. A null
        /// message becomes an empty part.
        /// </summary>
        private static DomainError ToError(FeedbackErrorDto[] errors) =>
            new FeedbackError { Message = string.Join("\n", errors.Select(x => x.Message)) };
    }
}
