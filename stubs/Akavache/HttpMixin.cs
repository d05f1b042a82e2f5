// Stand-in for Akavache's DownloadUrl extension (the package is not served here): the bytes at a
// URL, fetched with HttpClient and kept in the cache under the URL.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;

namespace Akavache
{
    public static class HttpMixin
    {
        private static readonly HttpClient Client = new HttpClient();

        /// <param name="headers">Request headers to send, or null.</param>
        /// <param name="fetchAlways">When false, a cached copy is given without a request.</param>
        /// <param name="absoluteExpiration">When the cached copy expires, or null for never.</param>
        public static IObservable<byte[]> DownloadUrl(
            this IBlobCache blobCache,
            string url,
            IDictionary<string, string> headers = null,
            bool fetchAlways = false,
            DateTimeOffset? absoluteExpiration = null)
        {
            return DownloadAsync(blobCache, url, headers, fetchAlways, absoluteExpiration).ToObservable();
        }

        private static async Task<byte[]> DownloadAsync(
            IBlobCache blobCache,
            string url,
            IDictionary<string, string> headers,
            bool fetchAlways,
            DateTimeOffset? absoluteExpiration)
        {
            if (!fetchAlways)
            {
                try
                {
                    return await blobCache.Get(url);
                }
                catch (KeyNotFoundException)
                {
                    // Not cached yet: fetched below.
                }
            }

            using var request = new HttpRequestMessage(HttpMethod.Get, url);
            if (headers != null)
            {
                foreach (var header in headers)
                {
                    request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }

            // A status other than success throws HttpRequestException, and nothing is cached.
            using var response = await Client.SendAsync(request).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            var data = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);

            await blobCache.Insert(url, data, absoluteExpiration);
            return data;
        }
    }
}
