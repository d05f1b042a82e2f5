// Stand-in for AndroidX.Core.Text.HtmlCompat (androidx.core): handed to Android.Text.Html.
using Android.Text;

namespace AndroidX.Core.Text
{
    public static class HtmlCompat
    {
        public const int FromHtmlModeLegacy = 0;
        public const int FromHtmlModeCompact = 63;
        public const int FromHtmlOptionUseCssColors = 256;

        public static ISpanned FromHtml(string source, int flags) => Html.FromHtml(source, (FromHtmlOptions)flags);
    }
}
