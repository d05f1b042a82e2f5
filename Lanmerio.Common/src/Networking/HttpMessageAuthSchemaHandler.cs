using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Lanmerio.Common.Networking
{
    /// <summary>
    /// Puts the scheme in front of an Authorization header that was set without one, e.g. "abc"
    /// becomes "Token abc". A request without the header, or with the scheme already there, is
    /// sent as it is.
    /// </summary>
    public class HttpMessageAuthSchemaHandler : DelegatingHandler
    {
        private const string AuthorizationHeader = "Authorization";
        private readonly string _scheme;

        public HttpMessageAuthSchemaHandler(string scheme, HttpMessageHandler innerHandler)
            : base(innerHandler)
        {
            _scheme = scheme;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            if (request.Headers.TryGetValues(AuthorizationHeader, out var values))
            {
                var value = values.FirstOrDefault()?.Trim();
                if (!string.IsNullOrEmpty(value) && !value.StartsWith(_scheme + " ", StringComparison.OrdinalIgnoreCase))
                {
                    request.Headers.Remove(AuthorizationHeader);
                    request.Headers.TryAddWithoutValidation(AuthorizationHeader, $"{_scheme} {value}");
                }
            }

            return base.SendAsync(request, cancellationToken);
        }
    }
}
