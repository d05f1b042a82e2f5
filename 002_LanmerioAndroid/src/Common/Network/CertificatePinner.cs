using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Lanmerio.Android.Common.Network
{
    /// <summary>
    /// Pins are base64 SHA-256 hashes of a certificate's public key info (SubjectPublicKeyInfo),
    /// per host. Made without pins, it pins nothing.
    /// </summary>
    public sealed class CertificatePinner : ICertificatePinner
    {
        private readonly IReadOnlyDictionary<string, string[]> _pinsByHost;

        public CertificatePinner(IReadOnlyDictionary<string, string[]> pinsByHost = null)
        {
            _pinsByHost = pinsByHost ?? new Dictionary<string, string[]>();
        }

        public bool IsEnabled => _pinsByHost.Count > 0;

        public bool IsHavePinFor(string host) => _pinsByHost.ContainsKey(host);

        public bool IsPinned(string host, IEnumerable<X509Certificate2> chain)
        {
            if (!_pinsByHost.TryGetValue(host, out var pins))
            {
                return false;
            }

            return chain.Any(certificate =>
                pins.Contains(Convert.ToBase64String(SHA256.HashData(certificate.PublicKey.ExportSubjectPublicKeyInfo()))));
        }
    }
}
