/*
 * Domain error built from API contract errors and from status-code errors other than session
 * expiry.
 */
namespace Lanmerio.Common.Base.Errors.Domain
{
    public class NoDataError : DomainError
    {
    }
}
