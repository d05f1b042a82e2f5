using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Recommendations.API.Requests;
using Refit;

namespace Lanmerio.Common.Recommendations.API
{
    /// <summary>
    /// Posts a product's feed record to the partner's catalogue, keyed by its gimaId.
    /// </summary>
    public interface IProductPostApi
    {
        [Post("/{apiKey}/products/{gimaId}")]
        Task<HttpResponseMessage> ProductPost([Body] ProductPostRequest request, string apiKey, string gimaId, CancellationToken token = default);
    }
}
