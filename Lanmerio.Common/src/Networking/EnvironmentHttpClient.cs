using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Lanmerio.Common.Networking
{
    /// <summary>
    /// An HttpClient whose base address follows the current environment. HttpClient allows
    /// BaseAddress to be set only before the first request, so it keeps the address of the
    /// environment it was created in, and each request built on that address is moved to the
    /// current environment's base address before it is sent.
    /// </summary>
    public class EnvironmentHttpClient : HttpClient
    {
        public EnvironmentHttpClient(IEnvironmentBaseUrlProvider baseUrlProvider, IEnvironmentManager environmentManager, HttpMessageHandler messageHandler)
            : this(new EnvironmentHandler(baseUrlProvider, environmentManager, messageHandler))
        {
        }

        private EnvironmentHttpClient(EnvironmentHandler handler)
            : base(handler, false)
        {
            BaseAddress = handler.InitialBaseAddress;
        }

        private sealed class EnvironmentHandler : DelegatingHandler
        {
            private readonly IEnvironmentBaseUrlProvider _baseUrlProvider;
            private readonly IEnvironmentManager _environmentManager;
            private readonly string _initialBaseUrl;

            public EnvironmentHandler(IEnvironmentBaseUrlProvider baseUrlProvider, IEnvironmentManager environmentManager, HttpMessageHandler innerHandler)
                : base(innerHandler)
            {
                _baseUrlProvider = baseUrlProvider;
                _environmentManager = environmentManager;
                _initialBaseUrl = CurrentBaseUrl();
                InitialBaseAddress = new Uri(_initialBaseUrl);
            }

            public Uri InitialBaseAddress { get; }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                var currentBaseUrl = CurrentBaseUrl();
                var url = request.RequestUri is { IsAbsoluteUri: true } uri ? uri.AbsoluteUri : null;
                if (url != null && currentBaseUrl != _initialBaseUrl && url.StartsWith(_initialBaseUrl, StringComparison.OrdinalIgnoreCase))
                {
                    request.RequestUri = new Uri(currentBaseUrl + url.Substring(_initialBaseUrl.Length));
                }

                return base.SendAsync(request, cancellationToken);
            }

            private string CurrentBaseUrl() =>
                new Uri(_baseUrlProvider.BaseUrlForEnvironment(_environmentManager.CurrentEnvironment)).AbsoluteUri.TrimEnd('/');
        }
    }
}
