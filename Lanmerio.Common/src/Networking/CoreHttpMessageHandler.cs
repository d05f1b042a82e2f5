using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Lanmerio.Common.Networking
{
    /// <summary>
    /// The handler under every API client: it hands each request to the platform's handler. A
    /// transport failure that follows a connectivity change during the request is rethrown as
    /// NetworkChangedException.
    /// </summary>
    public class CoreHttpMessageHandler : HttpMessageHandler
    {
        private readonly IHttpMessageHandler _platformHandler;
        private int _connectivityVersion;

        public CoreHttpMessageHandler(IHttpMessageHandler platformHandler)
        {
            _platformHandler = platformHandler;
            Connectivity.ConnectivityChanged += (_, _) => Interlocked.Increment(ref _connectivityVersion);
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var version = Volatile.Read(ref _connectivityVersion);
            try
            {
                return await _platformHandler.SendAsync(request, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception ex) when ((ex is HttpRequestException || ex is IOException)
                                       && version != Volatile.Read(ref _connectivityVersion))
            {
                throw new NetworkChangedException(ex);
            }
        }
    }
}
