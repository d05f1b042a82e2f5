using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Lanmerio.Common.Networking
{
    /// <summary>
    /// The platform's HTTP stack; CoreHttpMessageHandler hands every request to it.
    /// </summary>
    public interface IHttpMessageHandler
    {
        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken);
    }
}
