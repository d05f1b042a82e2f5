/*
 * Domain error built by ToBaseDomainError from the service-layer CancellationError.
 */
namespace Lanmerio.Common.Base.Errors.Domain
{
    public class CancellationError : DomainError
    {
    }
}
