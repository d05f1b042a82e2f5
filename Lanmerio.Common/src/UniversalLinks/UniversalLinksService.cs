using System;
using System.Linq;
using AsyncAwaitBestPractices;
using Lanmerio.Common.Managers.UniversalLink;
using Xamarin.Essentials;

namespace Lanmerio.Common.UniversalLinks
{
    /// <summary>
    /// The shop's own links are the app scheme, the link hosts the app is registered for, and
    /// self-scanning start links. Handling one hands it to the system as a view intent, which the
    /// platform routes to the app's own link entry point instead of a page.
    /// </summary>
    public class UniversalLinksService : IUniversalLinksService
    {
        private const string AppScheme = "lanmerio_2";

        private static readonly string[] LinkHosts =
        {
            "test.links.retail.example", "links.retail.example", "test.slinks.retail.example", "slinks.retail.example"
        };

        private readonly UniversalLinkParser _parser = new UniversalLinkParser();

        public bool ShouldHandleLink(string url)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
            {
                return false;
            }

            if (string.Equals(uri.Scheme, AppScheme, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            var isWeb = uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps;
            return isWeb && (LinkHosts.Contains(uri.Host, StringComparer.OrdinalIgnoreCase) || _parser.TryParseStartQrLink(uri, out _));
        }

        public void HandleLink(string url)
        {
            Browser.OpenAsync(url, BrowserLaunchMode.External).SafeFireAndForget();
        }
    }
}
