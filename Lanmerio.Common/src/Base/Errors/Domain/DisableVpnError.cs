/*
 * Domain error built from VpnError; DefaultErrorTranslator gives it UNKNOWN_TITLE.
 */
namespace Lanmerio.Common.Base.Errors.Domain
{
    public class DisableVpnError : DomainError
    {
    }
}
