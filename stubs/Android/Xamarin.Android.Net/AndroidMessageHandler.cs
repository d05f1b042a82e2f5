// Stand-in for Xamarin.Android.Net.AndroidMessageHandler (Mono.Android):
// the platform's HTTP handler. Here it is .NET's HttpClientHandler, so requests really go out, with
// its proxy, cookie, decompression and certificate-validation settings. A request that cannot reach
// its host fails as on Android: an HttpRequestException around a WebException with the status.
// With the setting LANMERIO_SERVER, requests go to the server replacement (ServerRedirect).
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Android.Net
{
    public class AndroidMessageHandler : HttpClientHandler
    {
        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            ServerRedirect.Apply(request);
            try
            {
                return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
            }
            catch (HttpRequestException e) when (e.HttpRequestError == HttpRequestError.NameResolutionError
                || e.HttpRequestError == HttpRequestError.ConnectionError || e.HttpRequestError == HttpRequestError.SecureConnectionError)
            {
                var status = e.HttpRequestError switch
                {
                    HttpRequestError.NameResolutionError => WebExceptionStatus.NameResolutionFailure,
                    HttpRequestError.SecureConnectionError => WebExceptionStatus.SecureChannelFailure,
                    _ => WebExceptionStatus.ConnectFailure,
                };
                throw new HttpRequestException(e.Message, new WebException(e.Message, e, status, null));
            }
        }
    }
}
