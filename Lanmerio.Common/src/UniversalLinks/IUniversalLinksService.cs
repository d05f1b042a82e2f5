namespace Lanmerio.Common.UniversalLinks
{
    /// <summary>
    /// Links of the shop's own site that open a screen of the app instead of the browser.
    /// </summary>
    public interface IUniversalLinksService
    {
        bool ShouldHandleLink(string url);

        void HandleLink(string url);
    }
}
