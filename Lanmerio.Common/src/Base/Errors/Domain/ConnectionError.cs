/*
 * Domain error built from the service-layer ConnectionError, whatever its ConnectionErrorType.
 */
namespace Lanmerio.Common.Base.Errors.Domain
{
    public class ConnectionError : DomainError
    {
    }
}
