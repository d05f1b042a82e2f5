/*
 * Downloads the body of an absolute URL as a string through the injected CoreHttpMessageHandler.
 * It returns null when the URL is not absolute, the status is not a success, or any exception
 * occurs, including cancellation.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Networking;

namespace Lanmerio.Common.Common
{
    internal sealed class LottieFetcher : ILottieFetcher
    {
        private readonly CoreHttpMessageHandler _httpMessageHandler;

        public LottieFetcher(CoreHttpMessageHandler httpMessageHandler)
        {
            _httpMessageHandler = httpMessageHandler;
        }

        public async Task<string> FetchAsync(string url, CancellationToken cancellationToken = default)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out var imageUri))
            {
                return null;
            }

            try
            {
                // Passing false keeps the injected handler alive when this short-lived HttpClient
                // is disposed, so later fetches can reuse it.
                using (var httpClient = new HttpClient(_httpMessageHandler, false))
                using (var response = await httpClient.GetAsync(imageUri, cancellationToken))
                using (var stream = await response.Content.ReadAsStreamAsync())
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        return null;
                    }

                    // The body is copied into memory and the position is reset to 0 so the reader
                    // starts at the beginning. StreamReader detects the encoding and defaults to
                    // UTF-8.
                    using (var ms = new MemoryStream())
                    {
                        await stream.CopyWithCancellationToAsync(ms, cancellationToken);
                        ms.Position = 0;

                        using (var sr = new StreamReader(ms))
                        {
                            return sr.ReadToEnd();
                        }
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
