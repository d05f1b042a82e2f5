using Android.Content;
using Android.Webkit;

namespace Lanmerio.Android.Base
{
    /// <summary>
    /// Client for inline html: a link that Loading does not claim opens in the system browser
    /// instead of replacing the inline content.
    /// </summary>
    public class BrowserWebViewClient : CustomWebViewClient
    {
        public BrowserWebViewClient()
        {
            InjectQratorHeaders = false;
        }

        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return false;
            }

            if (Loading is not null && Loading(view, url))
            {
                return true;
            }

            var intent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(url));
            intent.AddFlags(ActivityFlags.NewTask);
            view.Context?.StartActivity(intent);
            return true;
        }
    }
}
