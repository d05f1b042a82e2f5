namespace Lanmerio.Common.InfoPages.DTO
{
    /// <summary>
    /// A tutorial is shown by the app itself or as its page in a web view.
    /// </summary>
    public enum TutorialContentType
    {
        Native,
        WebView
    }
}
