using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Lanmerio.Common.Networking
{
    /// <summary>
    /// Pins are the base64 SHA-256 of a certificate's public key (SubjectPublicKeyInfo), per host.
    /// The app's pins are not in the code, so none is set and pinning is off.
    /// </summary>
    public class CertificatePinner : ICertificatePinner
    {
        private readonly Dictionary<string, HashSet<string>> _pins = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);

        public bool IsEnabled => _pins.Count > 0;

        public bool IsHavePinFor(string host) => _pins.ContainsKey(host);

        /// <summary>
        /// True when any certificate of the chain carries one of the host's pinned keys.
        /// </summary>
        public bool IsPinned(string host, IEnumerable<X509Certificate2> chain)
        {
            return _pins.TryGetValue(host, out var pins)
                && chain.Any(c => pins.Contains(Convert.ToBase64String(SHA256.HashData(c.PublicKey.ExportSubjectPublicKeyInfo()))));
        }
    }
}
