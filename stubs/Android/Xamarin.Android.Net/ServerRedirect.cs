// Part of the device's network stand-in: with the setting LANMERIO_SERVER (e.g. http://127.0.0.1:5080)
// every request the device sends goes to that server instead, keeping its path and query; the host it
// was meant for travels in the X-Original-Host header, so the server tells the app's hosts apart.
// Without the setting, requests go out as they are.
using System;
using System.Net.Http;

namespace Xamarin.Android.Net
{
    internal static class ServerRedirect
    {
        public const string Setting = "LANMERIO_SERVER";
        public const string OriginalHostHeader = "X-Original-Host";

        public static void Apply(HttpRequestMessage request)
        {
            var server = Environment.GetEnvironmentVariable(Setting);
            if (string.IsNullOrEmpty(server) || request.RequestUri == null || !request.RequestUri.IsAbsoluteUri)
                return;
            var original = request.RequestUri;
            var target = new Uri(server);
            request.Headers.Remove(OriginalHostHeader);
            request.Headers.TryAddWithoutValidation(OriginalHostHeader, original.Host);
            request.RequestUri = new UriBuilder(original) { Scheme = target.Scheme, Host = target.Host, Port = target.Port }.Uri;
        }
    }
}
