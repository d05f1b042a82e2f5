using System.Collections.Generic;

namespace Lanmerio.Common.Networking
{
    /// <summary>
    /// Adds the anti-bot signing headers to requests that the API clients do not make themselves:
    /// web views, animations and image downloads.
    /// </summary>
    public interface IHeaderInjector
    {
        /// <summary>
        /// Gives the headers to send with the url; false when the url gets none.
        /// </summary>
        bool Inject(string url, out IDictionary<string, string> headers);

        /// <summary>
        /// Adds the headers to the given ones. False when nothing was added, also when they are
        /// already there, so a request is retried with injected headers only once.
        /// </summary>
        bool Inject(string url, IDictionary<string, string> headers);
    }
}
