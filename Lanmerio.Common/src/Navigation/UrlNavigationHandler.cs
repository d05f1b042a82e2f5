using AsyncAwaitBestPractices;
using Lanmerio.Common.UniversalLinks;
using Xamarin.Essentials;

namespace Lanmerio.Common.Navigation
{
    /// <summary>
    /// Opens a link tapped in screen text: app links go to their screen, anything else opens in
    /// the system browser.
    /// </summary>
    public class UrlNavigationHandler
    {
        private readonly IUniversalLinksService _universalLinksService;

        public UrlNavigationHandler(IUniversalLinksService universalLinksService)
        {
            _universalLinksService = universalLinksService;
        }

        public void HandleUrl(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return;
            }

            if (_universalLinksService.ShouldHandleLink(url))
            {
                _universalLinksService.HandleLink(url);
                return;
            }

            Browser.OpenAsync(url, BrowserLaunchMode.External).SafeFireAndForget();
        }
    }
}
