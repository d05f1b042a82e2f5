/*
 * Reads a response body as text and turns any exception into a null result, including a null
 * response, because the Content access sits inside the try.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Lanmerio.Common.Extensions
{
    public static class HttpExtensions
    {
        public static async Task<string> GetContentAsyncSafe(this HttpResponseMessage httpResponse)
        {
            try
            {
                return await httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
