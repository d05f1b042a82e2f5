/*
 * Fallback domain error for any non-null service error without a dedicated mapping.
 */
namespace Lanmerio.Common.Base.Errors.Domain
{
    public class UnknownError : DomainError
    {
    }
}
