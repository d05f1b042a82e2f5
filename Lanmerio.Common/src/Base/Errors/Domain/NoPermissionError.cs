/*
 * Marker domain error carrying only the Message inherited from DomainError.
 */
namespace Lanmerio.Common.Base.Errors.Domain
{
    public class NoPermissionError : DomainError
    {
    }
}
