/*
 * A domain error with no members of its own, marking missing FAQ data by its type.
 */
using Lanmerio.Common.Base.Errors.Domain;

namespace Lanmerio.Common.InfoPages.DomainErrors
{
    public class NoFaqDataError : DomainError
    {
    }
}
