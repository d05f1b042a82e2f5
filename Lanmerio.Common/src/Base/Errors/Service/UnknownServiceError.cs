/*
 * Fallback service error for exceptions that match no other classification.
 */
namespace Lanmerio.Common.Base.Errors.Service
{
    public class UnknownServiceError : ServiceError
    {
    }
}
