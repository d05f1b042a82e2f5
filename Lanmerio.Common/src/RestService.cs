using System.Net.Http;
using Newtonsoft.Json;
using Refit;

namespace Lanmerio.Common
{
    /// <summary>
    /// The clients were written for a Refit whose default serializer was Newtonsoft.Json, and the DTOs
    /// carry Newtonsoft attributes; the registries' <c>RestService.For&lt;T&gt;(client)</c> resolve here and keep it.
    /// </summary>
    internal static class RestService
    {
        internal static readonly RefitSettings Settings = new RefitSettings(new NewtonsoftJsonContentSerializer());

        public static T For<T>(HttpClient client) => Refit.RestService.For<T>(client, Settings);
    }
}
