using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace Lanmerio.Common.Networking
{
    /// <summary>
    /// Certificate pinning for the platform's HTTP handler: which hosts have pins, and whether a
    /// server's certificate chain matches one of them.
    /// </summary>
    public interface ICertificatePinner
    {
        /// <summary>
        /// False when no host has a pin; the platform's default validation then stays in place.
        /// </summary>
        bool IsEnabled { get; }

        bool IsHavePinFor(string host);

        bool IsPinned(string host, IEnumerable<X509Certificate2> chain);
    }
}
