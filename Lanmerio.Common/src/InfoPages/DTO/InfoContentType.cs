namespace Lanmerio.Common.InfoPages.DTO
{
    /// <summary>
    /// An info page is either text shown in the app or a page opened at its url.
    /// </summary>
    public enum InfoContentType
    {
        Text,
        Url
    }
}
