/*
 * Kinds of connection failure that a service error can be classed as.
 */
namespace Lanmerio.Common.Base.Errors.Service
{
    public enum ConnectionErrorType
    {
        NoInternet,
        HostConnectionProblem,
        UntrustedCertificate,
        NetworkChangedError,
        QratorError
    }
}
