/*
 * Service error for a recognised 403 blocking page; ToBaseDomainError turns it into
 * UpdateRequiredError.
 */
namespace Lanmerio.Common.Base.Errors.Service
{
    public class QratorError : ServiceError
    {
    }
}
