/*
 * Wraps a domain error as a service error; ToBaseDomainError later hands back the same object.
 */
using Lanmerio.Common.Base.Errors.Service;

namespace Lanmerio.Common.Base.Errors.Domain
{
    public static class DomainErrorExtensions
    {
        public static ServiceError WrapIntoServiceError(this DomainError domainError)
        {
            return new PackagedDomainErrorServiceError(domainError);
        }
    }
}
