using System;
using System.Linq;
using Android.Content;
using Lanmerio.Common.Deeplinks;
using Newtonsoft.Json;

namespace Lanmerio.Android.Common
{
    /// <summary>
    /// Keeps the link the app was opened with until the main screen takes it.
    /// </summary>
    internal static class AppIntentHandler
    {
        private const string AppScheme = "lanmerio_2";

        public static string? PendingLink { get; private set; }

        /// <summary>
        /// A link opens the app as the intent's data, or from a push as its "clickUrl" extra.
        /// </summary>
        public static void HandleIntent(Intent? intent)
        {
            var link = intent?.DataString;
            if (string.IsNullOrEmpty(link))
            {
                link = intent?.GetStringExtra("clickUrl");
            }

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

        /// <summary>
        /// The pending link as the section it names: "lanmerio_2://product/42" and
        /// "https://links.retail.example/product/42" both give the product 42; the section names
        /// are the ones the server's deeplinks use. A link naming no known section gives None.
        /// </summary>
        public static Deeplink? TakePendingDeeplink()
        {
            var link = TakePendingLink();
            var schemeEnd = link?.IndexOf("://") ?? -1;
            if (schemeEnd <= 0)
            {
                return null;
            }

            // The app's scheme has an underscore, which System.Uri refuses, so the link is split by hand:
            // after the app's scheme the section is the host, after a web host the first path segment.
            var parts = link!.Substring(schemeEnd + 3).Split('?', '#')[0].Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (!string.Equals(link.Substring(0, schemeEnd), AppScheme, StringComparison.OrdinalIgnoreCase))
            {
                parts = parts.Skip(1).ToArray();
            }

            if (parts.Length == 0)
            {
                return new Deeplink(DeeplinkType.None, null);
            }

            var type = JsonConvert.DeserializeObject<DeeplinkType>(JsonConvert.ToString(parts[0]), new DeeplinkTypeConverter());
            return new Deeplink(type, parts.Length > 1 ? Uri.UnescapeDataString(parts[1]) : null);
        }
    }
}
