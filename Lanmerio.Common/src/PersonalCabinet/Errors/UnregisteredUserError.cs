/*
 * A DomainError subtype without members, identified only by its type.
 */
using Lanmerio.Common.Base.Errors.Domain;

namespace Lanmerio.Common.PersonalCabinet.Errors
{
    public class UnregisteredUserError : DomainError
    {
    }
}
