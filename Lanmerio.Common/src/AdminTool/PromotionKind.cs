namespace Lanmerio.Common.AdminTool
{
    /// <summary>
    /// How a promotion is shown: the app's own screen or the promotion's page in a web view.
    /// </summary>
    public enum PromotionKind
    {
        Native,
        WebView
    }
}
