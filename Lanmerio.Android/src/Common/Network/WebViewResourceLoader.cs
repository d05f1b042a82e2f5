/*
 * Handles WebView resource requests. When the header injector supplies extra headers for a URL,
 * the request is made here through HttpURLConnection with the page's headers plus the extra ones.
 * The result goes back to the WebView as a WebResourceResponse. For any other URL it returns null,
 * and the WebView loads the resource itself. Any exception while preparing or sending is logged to
 * logcat, the log service and analytics, and also yields null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.Graphics;
using Android.Runtime;
using Android.Webkit;
using Lanmerio.Android.Helpers;
using Lanmerio.Common.Analytics.AppCenter;
using Lanmerio.Common.Logs;
using Lanmerio.Common.Networking;
using Java.Net;

namespace Lanmerio.Android.Common.Network
{
    public class WebViewResourceLoader
    {
        private const string Tag = nameof(WebViewResourceLoader);

        private readonly IHeaderInjector _injector;
        private readonly ILogService _logService;

        public WebViewResourceLoader(IHeaderInjector injector, ILogService logService)
        {
            _injector = injector;
            _logService = logService;
        }

        public WebResourceResponse Load(WebView webView, IWebResourceRequest request)
        {
            // The URL may be null, so this string can be null and is checked before use.
            string urlAsString = request.Url?.ToString();
            try
            {
                // Inject decides per URL whether extra headers apply and returns them through the
                // out parameter.
                if (!string.IsNullOrWhiteSpace(urlAsString) && _injector.Inject(urlAsString, out var additionalHeaders))
                {
                    return TryMakeRequest(request, additionalHeaders);
                }
            }
            catch (Exception e)
            {
                LogHelper.Log(Tag, $"Failed to load '{urlAsString}': {e}", true);
                _logService.LogError(Tag, $"Ошибка загрузки WebView '{urlAsString}': {e}", LogType.HighPriority, SystemType.Mobile);
                DevAnalytics.Report("Failed to load resource for webview", e, new Dictionary<string, string>() {{"url", urlAsString}});
            }

            // Null tells the WebView to load the resource by its usual path.
            return null;
        }

        private WebResourceResponse TryMakeRequest(IWebResourceRequest request, IDictionary<string, string> additionalHeaders)
        {
            string method = request.Method;
            string url = request.Url.ToString();
            LogHelper.Log(Tag, "processRequest: '" + method + " " + url + "'", false);
            // The MIME type comes from the URL's file extension, e.g. ".../app.js" gives "js". A
            // URL with no extension gives an empty string, for which no MIME type is found.
            string extension = MimeTypeMap.GetFileExtensionFromUrl(url);
            string mimeTypeFromExtension = MimeTypeMap.Singleton.GetMimeTypeFromExtension(extension);

            HttpURLConnection connection = (HttpURLConnection)new Java.Net.URL(url).OpenConnection();
            connection.RequestMethod = request.Method;
            connection.DoInput = (true);
            // Caching is turned off on this connection.
            connection.UseCaches = (false);
            
            var headers = request.RequestHeaders;
            if (headers is { Count: > 0 })
            {
                foreach ((string key, string value) in headers)
                {
                    connection.SetRequestProperty(key, value);
                }
            }

            // Injected headers are set after the WebView's own, so for a name present in both, the
            // injected value replaces the original.
            foreach ((string key, string value) in additionalHeaders)
            {
                connection.SetRequestProperty(key, value);
            }

            // Reading the header fields makes HttpURLConnection connect and send the request, so
            // every header must be set before this line.
            var responseHeaders = ConvertResponseHeaders(connection.HeaderFields);
            var responseCode = (int) connection.ResponseCode;
            // A 2xx code reads the normal body; any other code, e.g. 404, reads the error stream
            // instead.
            Stream inputStream = responseCode is >= 200 and < 300 ? connection.InputStream : connection.ErrorStream;

            // A missing reason phrase becomes an empty string so the response always gets a
            // non-null phrase.
            var webResourceResponse = new WebResourceResponse(mimeTypeFromExtension, connection.ContentEncoding,
                                                              (int) connection.ResponseCode,
                                                              connection.ResponseMessage ?? string.Empty,
                                                              responseHeaders, inputStream);
            
            LogHelper.Log(Tag, "processRequest '" + method + " " + url + "' is successful", false);
            return webResourceResponse;
        }

        /// <summary>
        /// Flattens multi-valued headers by joining their values with commas, e.g. two Set-Cookie
        /// values "a=1" and "b=2" become "a=1,b=2". A null map gives an empty one.
        /// </summary>
        private static IDictionary<string, string> ConvertResponseHeaders(IDictionary<string, IList<string>> headers)
        {
            if (headers == null)
            {
                return new Dictionary<string, string>();
            }

            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            foreach ((string key, IList<string> list) in headers)
            {
                // HttpURLConnection lists the status line under a null key, which is skipped.
                // TryAdd keeps the first entry if a name repeats.
                if (key != null)
                {
                    dictionary.TryAdd(key, string.Join(",", list));
                }
            }

            return dictionary;
        }
    }
}
