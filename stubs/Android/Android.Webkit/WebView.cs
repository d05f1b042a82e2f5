// Stand-in for Android.Webkit (Mono.Android): WebView, its settings and clients, the resource request,
// response and error types, HttpAuthHandler, CookieManager, MimeTypeMap. No page is fetched or shown:
// LoadUrl and LoadData record what was loaded and tell the client the page started and finished;
// ClickLink plays a tap on a link in the page (the client may take it over).
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Interop;
using Uri = Android.Net.Uri;

namespace Android.Webkit
{
    [Register("android/webkit/WebView", DoNotGenerateAcw = true)]
    public class WebView : AbsoluteLayout
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/webkit/WebView", typeof(WebView));

        readonly Dictionary<string, Java.Lang.Object> javascriptInterfaces = new Dictionary<string, Java.Lang.Object>();
        readonly List<string> history = new List<string>();

        public WebView(Context context) : base(context)
        {
        }

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public WebView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected WebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;

        /// <summary>
        /// Where a process keeps its WebView data; the stand-in keeps none.
        /// </summary>
        public static void SetDataDirectorySuffix(string suffix)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();

        public WebViewClient WebViewClient { get; private set; } = new WebViewClient();

        public WebChromeClient WebChromeClient { get; private set; }

        public string Url { get; private set; }

        public string OriginalUrl { get; private set; }

        /// <summary>
        /// The HTML of the last LoadData or LoadDataWithBaseURL, or null after a LoadUrl.
        /// </summary>
        public string Data { get; private set; }

        public IDictionary<string, string> RequestHeaders { get; private set; }

        public int InitialScale { get; private set; }

        public IReadOnlyDictionary<string, Java.Lang.Object> JavascriptInterfaces => javascriptInterfaces;

        public bool CanGoBack() => history.Count > 1;

        public void SetWebViewClient(WebViewClient client) => WebViewClient = client ?? new WebViewClient();

        public void SetWebChromeClient(WebChromeClient client) => WebChromeClient = client;

        public void SetInitialScale(int scaleInPercent) => InitialScale = scaleInPercent;

        public void AddJavascriptInterface(Java.Lang.Object @object, string name) => javascriptInterfaces[name] = @object;

        public void RemoveJavascriptInterface(string name) => javascriptInterfaces.Remove(name);

        public void LoadUrl(string url) => LoadUrl(url, new Dictionary<string, string>());

        public void LoadUrl(string url, IDictionary<string, string> additionalHttpHeaders)
        {
            Url = OriginalUrl = url;
            RequestHeaders = additionalHttpHeaders;
            Data = null;
            history.Add(url);
            // Both client callbacks run synchronously before LoadUrl returns, and nothing is
            // fetched; Android loads the page asynchronously and calls OnPageStarted and
            // OnPageFinished later on the UI thread.
            WebViewClient.OnPageStarted(this, url, null);
            WebViewClient.OnPageFinished(this, url);
        }

        public void LoadData(string data, string mimeType, string encoding) =>
            LoadDataWithBaseURL(null, encoding == "base64" ? System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(data)) : data, mimeType, encoding, null);

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            var url = baseUrl ?? "about:blank";
            Url = OriginalUrl = url;
            RequestHeaders = null;
            Data = data;
            // The history entry is the base URL, or "about:blank", and historyUrl is ignored;
            // Android records historyUrl as the history entry.
            history.Add(url);
            WebViewClient.OnPageStarted(this, url, null);
            WebViewClient.OnPageFinished(this, url);
        }

        /// <summary>
        /// A tap on a link to that URL in the page: the client may take it over, else it loads.
        /// </summary>
        public void ClickLink(string url)
        {
            var request = new WebResourceRequest(Uri.Parse(url), "GET", new Dictionary<string, string>(), true);
            if (WebViewClient.ShouldOverrideUrlLoading(this, request))
                return;
            LoadUrl(url);
        }

        public void GoBack()
        {
            if (!CanGoBack())
                return;
            // Going back reloads the earlier entry through LoadUrl. A page that came from LoadData
            // therefore comes back with Data null and no HTML, and RequestHeaders becomes an empty
            // dictionary; Android restores the earlier page as it was.
            history.RemoveAt(history.Count - 1);
            var previous = history[history.Count - 1];
            history.RemoveAt(history.Count - 1);
            LoadUrl(previous);
        }

        public void Reload()
        {
            // Only OnPageFinished is raised, with no OnPageStarted; Android reloads the page and
            // raises both.
            if (Url != null)
                WebViewClient.OnPageFinished(this, Url);
        }

        public void StopLoading()
        {
        }

        public void ClearHistory() => history.Clear();

        public void ClearCache(bool includeDiskFiles)
        {
        }

        /// <summary>
        /// No script runs, and the callback gets null synchronously; Android runs the script and
        /// hands the callback the result as a JSON string later.
        /// </summary>
        public void EvaluateJavascript(string script, IValueCallback resultCallback) => resultCallback?.OnReceiveValue(null);

        public void OnPause()
        {
        }

        public void OnResume()
        {
        }

        public void Destroy()
        {
        }
    }

    [Register("android/webkit/ValueCallback", DoNotGenerateAcw = true)]
    public interface IValueCallback : IJavaObject
    {
        void OnReceiveValue(Java.Lang.Object value);
    }

    public enum CacheModes
    {
        Default = -1,
        NoCache = 2,
        CacheElseNetwork = 1,
        CacheOnly = 3,
    }

    public enum MixedContentHandling
    {
        AlwaysAllow = 0,
        NeverAllow = 1,
        CompatibilityMode = 2,
    }

    [Register("android/webkit/WebSettings", DoNotGenerateAcw = true)]
    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }

        public bool DomStorageEnabled { get; set; }

        public bool BuiltInZoomControls { get; set; }

        public bool DisplayZoomControls { get; set; } = true;

        public bool LoadWithOverviewMode { get; set; }

        public bool UseWideViewPort { get; set; }

        public bool AllowFileAccess { get; set; }

        public bool JavaScriptCanOpenWindowsAutomatically { get; set; }

        public bool MediaPlaybackRequiresUserGesture { get; set; } = true;

        public string DefaultTextEncodingName { get; set; } = "UTF-8";

        /// <summary>
        /// A fixed string, whereas Android reports the device's own WebView version and model.
        /// </summary>
        public string UserAgentString { get; set; } = "Mozilla/5.0 (Linux; Android) AppleWebKit/537.36 (KHTML, like Gecko) Mobile Safari/537.36";

        public CacheModes CacheMode { get; set; } = CacheModes.Default;

        public MixedContentHandling MixedContentMode { get; set; } = MixedContentHandling.NeverAllow;

        public int TextZoom { get; set; } = 100;
    }

    [Register("android/webkit/WebResourceRequest", DoNotGenerateAcw = true)]
    public interface IWebResourceRequest : IJavaObject
    {
        Uri Url { get; }

        string Method { get; }

        IDictionary<string, string> RequestHeaders { get; }

        bool IsForMainFrame { get; }

        bool HasGesture { get; }

        bool IsRedirect { get; }
    }

    /// <summary>
    /// A request the WebView stand-in hands to its client.
    /// </summary>
    sealed class WebResourceRequest : Java.Lang.Object, IWebResourceRequest
    {
        internal WebResourceRequest(Uri url, string method, IDictionary<string, string> requestHeaders, bool hasGesture)
        {
            Url = url;
            Method = method;
            RequestHeaders = requestHeaders;
            HasGesture = hasGesture;
        }

        public Uri Url { get; }

        public string Method { get; }

        public IDictionary<string, string> RequestHeaders { get; }

        /// <summary>
        /// Always true, and IsRedirect is always false, so a client never sees a subframe or
        /// redirect request from this class.
        /// </summary>
        public bool IsForMainFrame => true;

        public bool HasGesture { get; }

        public bool IsRedirect => false;
    }

    [Register("android/webkit/WebResourceResponse", DoNotGenerateAcw = true)]
    public class WebResourceResponse : Java.Lang.Object
    {
        public WebResourceResponse(string mimeType, string encoding, Stream data) : this(mimeType, encoding, 200, "OK", null, data)
        {
        }

        public WebResourceResponse(string mimeType, string encoding, int statusCode, string reasonPhrase, IDictionary<string, string> responseHeaders, Stream data)
        {
            MimeType = mimeType;
            Encoding = encoding;
            StatusCode = statusCode;
            ReasonPhrase = reasonPhrase;
            ResponseHeaders = responseHeaders;
            Data = data;
        }

        public string MimeType { get; set; }

        public string Encoding { get; set; }

        public int StatusCode { get; private set; }

        public string ReasonPhrase { get; private set; }

        public IDictionary<string, string> ResponseHeaders { get; set; }

        public Stream Data { get; set; }

        public void SetStatusCodeAndReasonPhrase(int statusCode, string reasonPhrase)
        {
            StatusCode = statusCode;
            ReasonPhrase = reasonPhrase;
        }
    }

    public enum ClientError
    {
        Unknown = -1,
        HostLookup = -2,
        Connect = -6,
        Timeout = -8,
        FailedSslHandshake = -11,
    }

    [Register("android/webkit/WebResourceError", DoNotGenerateAcw = true)]
    public class WebResourceError : Java.Lang.Object
    {
        public WebResourceError(ClientError errorCode, string description)
        {
            ErrorCode = errorCode;
            Description = description;
        }

        public ClientError ErrorCode { get; }

        public string Description { get; }
    }

    [Register("android/webkit/HttpAuthHandler", DoNotGenerateAcw = true)]
    public class HttpAuthHandler : Java.Lang.Object
    {
        /// <summary>
        /// These four properties only record how the client answered; Android's HttpAuthHandler has
        /// no such getters.
        /// </summary>
        public string UserName { get; private set; }

        public string Password { get; private set; }

        public bool Proceeded { get; private set; }

        public bool Cancelled { get; private set; }

        public void Proceed(string username, string password)
        {
            UserName = username;
            Password = password;
            Proceeded = true;
        }

        public void Cancel() => Cancelled = true;
    }

    /// <summary>
    /// The default client: lets every load through, handles no error; the app's clients override it.
    /// </summary>
    [Register("android/webkit/WebViewClient", DoNotGenerateAcw = true)]
    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;

        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => ShouldOverrideUrlLoading(view, request.Url?.ToString());

        public virtual WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request) => null;

        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
        }

        public virtual void OnPageFinished(WebView view, string url)
        {
        }

        public virtual void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
        }

        public virtual void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
        {
        }

        public virtual void OnReceivedHttpAuthRequest(WebView view, HttpAuthHandler handler, string host, string realm) => handler.Cancel();
    }

    [Register("android/webkit/WebChromeClient", DoNotGenerateAcw = true)]
    public class WebChromeClient : Java.Lang.Object
    {
        public virtual void OnProgressChanged(WebView view, int newProgress)
        {
        }

        public virtual void OnReceivedTitle(WebView view, string title)
        {
        }
    }

    /// <summary>
    /// Cookies by URL host, kept in memory.
    /// </summary>
    [Register("android/webkit/CookieManager", DoNotGenerateAcw = true)]
    public sealed class CookieManager : Java.Lang.Object
    {
        readonly Dictionary<string, Dictionary<string, string>> cookies = new Dictionary<string, Dictionary<string, string>>();

        CookieManager()
        {
        }

        public static CookieManager Instance { get; } = new CookieManager();

        public bool AcceptCookie { get; private set; } = true;

        public void SetAcceptCookie(bool accept) => AcceptCookie = accept;

        /// <summary>
        /// The setting is dropped; Android keeps it for the given WebView.
        /// </summary>
        public void SetAcceptThirdPartyCookies(WebView webview, bool accept)
        {
        }

        public void SetCookie(string url, string value)
        {
            // Only the name=value part before the first ';' is kept, and cookies are filed by host
            // alone. Expires, Path, Domain and Secure are ignored, so a cookie never expires and
            // is shared by every path of its host; Android honours these attributes.
            var pair = value.Split(';')[0];
            var equals = pair.IndexOf('=');
            if (equals <= 0)
                return;
            lock (cookies)
            {
                var host = Host(url);
                if (!cookies.TryGetValue(host, out var jar))
                    cookies[host] = jar = new Dictionary<string, string>();
                jar[pair.Substring(0, equals).Trim()] = pair.Substring(equals + 1).Trim();
            }
        }

        public string GetCookie(string url)
        {
            lock (cookies)
            {
                return cookies.TryGetValue(Host(url), out var jar) && jar.Count > 0
                    ? string.Join("; ", System.Linq.Enumerable.Select(jar, c => c.Key + "=" + c.Value))
                    : null;
            }
        }

        public bool HasCookies()
        {
            lock (cookies)
                return System.Linq.Enumerable.Any(cookies.Values, jar => jar.Count > 0);
        }

        public void RemoveAllCookies(IValueCallback callback)
        {
            lock (cookies)
                cookies.Clear();
            // The callback gets null, called synchronously; Android passes a Boolean telling
            // whether any cookie was removed.
            callback?.OnReceiveValue(null);
        }

        public void Flush()
        {
        }

        static string Host(string url) => System.Uri.TryCreate(url, UriKind.Absolute, out var uri) ? uri.Host : url;
    }

    [Register("android/webkit/MimeTypeMap", DoNotGenerateAcw = true)]
    public sealed class MimeTypeMap : Java.Lang.Object
    {
        /// <summary>
        /// A short fixed table, so most extensions Android knows give null here.
        /// </summary>
        static readonly Dictionary<string, string> types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["html"] = "text/html", ["htm"] = "text/html", ["css"] = "text/css", ["js"] = "application/javascript",
            ["json"] = "application/json", ["png"] = "image/png", ["jpg"] = "image/jpeg", ["jpeg"] = "image/jpeg",
            ["gif"] = "image/gif", ["svg"] = "image/svg+xml", ["webp"] = "image/webp", ["pdf"] = "application/pdf",
            ["txt"] = "text/plain", ["woff"] = "font/woff", ["woff2"] = "font/woff2",
        };

        MimeTypeMap()
        {
        }

        public static MimeTypeMap Singleton { get; } = new MimeTypeMap();

        /// <summary>
        /// The extension of the URL's last path segment (query and fragment dropped), or "".
        /// </summary>
        public static string GetFileExtensionFromUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
                return string.Empty;
            var end = url.IndexOfAny(new[] { '?', '#' });
            if (end >= 0)
                url = url.Substring(0, end);
            var name = url.Substring(url.LastIndexOf('/') + 1);
            var dot = name.LastIndexOf('.');
            return dot >= 0 ? name.Substring(dot + 1) : string.Empty;
        }

        public string GetMimeTypeFromExtension(string extension) => extension != null && types.TryGetValue(extension, out var type) ? type : null;

        public bool HasExtension(string extension) => extension != null && types.ContainsKey(extension);
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class JavascriptInterfaceAttribute : Attribute
    {
    }
}
