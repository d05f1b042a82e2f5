/*
 * Appends apiKey and partnerId query parameters, taken from the admin context's app config, to
 * each outgoing request URI, then forwards the request to the inner CoreHttpMessageHandler.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Networking;

namespace Lanmerio.Common.Recommendations.API
{
    internal class RocketRetailRequestInterceptor : DelegatingHandler
    {
        private readonly IAdminContext _adminContext;

        public RocketRetailRequestInterceptor(
            IAdminContext adminContext,
            CoreHttpMessageHandler innerHandler)
        : base(innerHandler)
        {
            _adminContext = adminContext;
        }

        protected override Task<HttpResponseMessage> SendAsync(
            HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            var builder = new UriBuilder(request.RequestUri);
            var parameters = HttpUtility.ParseQueryString(builder.Query);
            // When AppConfig is null, both parameters are still sent with empty values. Add
            // appends, so a key already present in the query is not replaced.
            parameters.Add(name: "apiKey", value: _adminContext.AppConfig?.RocketRetail.ApiKey ?? string.Empty);
            parameters.Add(name: "partnerId", value: _adminContext.AppConfig?.RocketRetail.PartnerId ?? string.Empty);
            // Assigning the collection's text re-encodes the whole query, and the request object
            // is changed in place before being sent.
            builder.Query = parameters.ToString();
            request.RequestUri = builder.Uri;
            return base.SendAsync(request, cancellationToken);
        }
    }
}
