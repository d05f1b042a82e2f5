using System.Security.Cryptography.X509Certificates;

namespace Lanmerio.Android.Common.Network
{
    /// <summary>
    /// Certificate pins per host.
    /// </summary>
    public interface ICertificatePinner
    {
        /// <summary>
        /// Whether any host is pinned; without pins the platform's validation alone decides.
        /// </summary>
        bool IsEnabled { get; }

        bool IsHavePinFor(string host);

        /// <summary>
        /// Whether a certificate of the chain has one of the host's pins.
        /// </summary>
        bool IsPinned(string host, IEnumerable<X509Certificate2> chain);
    }
}
