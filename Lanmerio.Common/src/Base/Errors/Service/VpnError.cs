/*
 * Service error for requests blocked by a VPN; it maps to DisableVpnError.
 */
namespace Lanmerio.Common.Base.Errors.Service
{
    public class VpnError : ServiceError
    {
    }
}
