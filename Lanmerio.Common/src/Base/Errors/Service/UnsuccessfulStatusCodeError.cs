/*
 * Service error for a non-success HTTP status. The base uses the raw body as Message only when the
 * body is not blank, and the generic subtype adds the body parsed as T, or null.
 */
using System.Net;

namespace Lanmerio.Common.Base.Errors.Service
{
    public class UnsuccessfulStatusCodeError : ServiceError, IUnsuccessfulStatusCodeError
    {
        /// <summary>
        /// An object initializer that sets Message afterwards, as IdentifyServiceError does,
        /// replaces this body text.
        /// </summary>
        public UnsuccessfulStatusCodeError(HttpStatusCode statusCode, string? contentText = null)
        {
            StatusCode = statusCode;
            if (!string.IsNullOrWhiteSpace(contentText))
            {
                Message = contentText;
            }
        }

        public HttpStatusCode StatusCode { get; }
    }

    public class UnsuccessfulStatusCodeError<T> : UnsuccessfulStatusCodeError, IUnsuccessfulStatusCodeError<T>
        where T : class
    {
        public UnsuccessfulStatusCodeError(HttpStatusCode statusCode, string? contentText, T? content) : base(statusCode, contentText)
        {
            Content = content;
        }

        public T? Content { get; }
    }
}
