/*
 * Fetches the content at a URL as a string, with optional cancellation.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Lanmerio.Common.Common
{
    public interface ILottieFetcher
    {
        Task<string> FetchAsync(string url, CancellationToken cancellationToken = default);
    }
}
