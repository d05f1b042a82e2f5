using Android.Content;

namespace Lanmerio.Android.Common
{
    /// <summary>
    /// Keeps the link the app was opened with until the main screen takes it.
    /// </summary>
    internal static class AppIntentHandler
    {
        public static string? PendingLink { get; private set; }

        public static void HandleIntent(Intent? intent)
        {
            var link = intent?.DataString;
            if (!string.IsNullOrEmpty(link))
            {
                PendingLink = link;
            }
        }

        public static string? TakePendingLink()
        {
            var link = PendingLink;
            PendingLink = null;
            return link;
        }
    }
}
