/*
 * Marker domain error with no members beyond those inherited from DomainError.
 */
namespace Lanmerio.Common.Base.Errors.Domain
{
    public class CvvOrCardNumberInvalid : DomainError
    {
    }
}
