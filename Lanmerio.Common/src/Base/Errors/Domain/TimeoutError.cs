/*
 * Domain error built from the service-layer TimeoutError; it is shown with NO_DATA_TITLE.
 */
namespace Lanmerio.Common.Base.Errors.Domain
{
    public class TimeoutError : DomainError
    {
    }
}
