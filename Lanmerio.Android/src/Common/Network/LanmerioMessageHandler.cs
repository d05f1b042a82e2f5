/*
 * HTTP handler on Android's native stack with no proxy, a shared cookie container and gzip/deflate
 * decompression. It can also check server certificates against pins. Through the
 * IHttpMessageHandler interface, callers reach the base SendAsync.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Networking;
using Xamarin.Android.Net;

namespace Lanmerio.Android.Common.Network
{
    internal sealed class LanmerioMessageHandler : AndroidMessageHandler, IHttpMessageHandler
    {
        private readonly ICertificatePinner _certificatePinner;

        public LanmerioMessageHandler(ICertificatePinner certificatePinner, CookieContainer cookieContainer)
        {
            _certificatePinner = certificatePinner;
            UseProxy = false;
            UseCookies = true;
            CookieContainer = cookieContainer;
            AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;

            // The callback is installed only when pinning is enabled; otherwise the platform's
            // default certificate check applies.
            if (certificatePinner.IsEnabled)
            {
                ServerCertificateCustomValidationCallback = OnValidationCallback;
            }
        }

        private bool OnValidationCallback(HttpRequestMessage message, X509Certificate2 certificate,
                                          X509Chain chain, SslPolicyErrors errors)
        {
            // A host with no pin is rejected by forcing a non-None error, so only hosts with a
            // matching pin pass.
            if (!_certificatePinner.IsHavePinFor(message.RequestUri.Host))
            {
                errors = SslPolicyErrors.RemoteCertificateNameMismatch;
            }
            else if (!_certificatePinner.IsPinned(message.RequestUri.Host, chain.ChainPolicy.ExtraStore.Cast<X509Certificate2>()))
            {
                errors = SslPolicyErrors.RemoteCertificateNameMismatch;
            }

            // True only when neither branch above set an error and the platform reported none.
            return errors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Explicit implementation so the interface exposes the handler's protected SendAsync
        /// without making it public on the class.
        /// </summary>
        Task<HttpResponseMessage> IHttpMessageHandler.SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            return base.SendAsync(request, cancellationToken);
        }
    }
}
