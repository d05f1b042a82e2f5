/*
 * Service error that carries a domain error unchanged. WrapIntoServiceError creates it and
 * ToBaseDomainError unwraps it.
 */
using Lanmerio.Common.Base.Errors.Domain;

namespace Lanmerio.Common.Base.Errors.Service
{
    public class PackagedDomainErrorServiceError : ServiceError
    {
        public DomainError DomainError { get; }

        public PackagedDomainErrorServiceError(DomainError domainError)
        {
            DomainError = domainError;
        }
    }
}
