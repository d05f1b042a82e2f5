/*
 * Wraps an Android WebViewClient so page events go to assignable delegates, and adds headers from
 * IHeaderInjector to URLs it accepts. When injection succeeds, the client reloads the URL itself
 * with those headers. On navigation, Loading gets the first say. On errors, a 403 is retried with
 * injected headers, then Loading may take over, and only then are HttpError or WebViewError
 * called. Flags turn injection off, skip 400 responses, and supply credentials for HTTP auth.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Webkit;
using Lanmerio.Common.DependencyInjection;
using Lanmerio.Common.Networking;
using Java.Util;
using CancellationTokenSource = System.Threading.CancellationTokenSource;
using DryIoc;

namespace Lanmerio.Android.Base
{
    public class DigitalCatalogWebViewClient : WebViewClient
    {
        /// <summary>
        /// Resolved from the container each time an instance is created.
        /// </summary>
        private readonly IHeaderInjector _injector = DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<IHeaderInjector>();

        public delegate bool UrlLoadingHandler(WebView view, string url);
        public delegate void PageStartedHandler(WebView view, string url);
        public delegate void PageFinishedHandler(WebView view, string url);
        public delegate void WebViewErrorHandler(WebView view, IWebResourceRequest request, WebResourceError error);
        public delegate void HttpErrorHandler(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse);

        public UrlLoadingHandler Loading { get; set; }

        public PageStartedHandler Started { get; set; }

        public PageFinishedHandler Finished { get; set; }

        public WebViewErrorHandler WebViewError { get; set; }

        public HttpErrorHandler HttpError { get; set; }

        /// <summary>
        /// Username and password passed to HttpAuthHandler.Proceed, in that order.
        /// </summary>
        public (string, string)? HttpAuthCredentials { get; set; }

        public bool InjectQratorHeaders { get; set; } = true;
        
        public bool IgnoreError400 { get; set; }

        [Obsolete(message: "Since api 24", error: false)]
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            if (!string.IsNullOrWhiteSpace(url))
            {
                if (InjectQratorHeaders && _injector.Inject(url, out var headers))
                {
                    // When headers were added, Loading may still claim the URL; otherwise the page
                    // is reloaded with the headers and the load is marked handled.
                    if (Loading?.Invoke(view, url) == true)
                    {
                        return true;
                    }
                    view.LoadUrl(url, headers);
                    return true;
                }

                // No headers added: the Loading delegate's answer decides, or the base behaviour
                // applies when it is unset.
                if (Loading != null)
                {
                    return Loading(view, url);
                }
            }

            return base.ShouldOverrideUrlLoading(view, url);
        }
        
        /// <summary>
        /// Same decision order as the string overload, but the injector adds to the request's own
        /// header map, or to a new empty one when the request has none.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            var url = request?.Url?.ToString();
            var headers = request?.RequestHeaders ?? new Dictionary<string, string>();
            
            if (!string.IsNullOrWhiteSpace(url))
            {
                if (InjectQratorHeaders && _injector.Inject(url, headers))
                {
                    if (Loading?.Invoke(view, url) == true)
                    {
                        return true;
                    }
                    view.LoadUrl(url, headers);
                    return true;
                }

                if (Loading != null)
                {
                    return Loading(view, url);
                }
            }

            return base.ShouldOverrideUrlLoading(view, request);
        }

        public override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            Started?.Invoke(view, url);

            base.OnPageStarted(view, url, favicon);
        }

        public override void OnPageFinished(WebView view, string url)
        {
            Finished?.Invoke(view, url);

            base.OnPageFinished(view, url);
        }

        public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            // A non-empty URL that Loading claims ends handling here, and WebViewError is not
            // raised.
            if (!string.IsNullOrWhiteSpace(request?.Url?.ToString()) && OverrideErrorLoading(view, request.Url.ToString()))
            {
                return;
            }

            WebViewError?.Invoke(view, request, error);

            base.OnReceivedError(view, request, error);
        }

        public override void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
        {
            // With IgnoreError400 set, a 400 response is dropped before any other handling,
            // including HttpError.
            if (IgnoreError400 && errorResponse.StatusCode == 400)
            {
                return;
            }

            var url = request?.Url?.ToString();
            var urlNotNull = !string.IsNullOrWhiteSpace(url);
            // A 403 on a non-empty URL is reloaded once the injector adds headers; if it adds
            // none, the usual error path below runs.
            if (InjectQratorHeaders && errorResponse.StatusCode == 403 && urlNotNull)
            {
                var headers = request.RequestHeaders ?? new Dictionary<string, string>();
                if (_injector.Inject(url, headers))
                {
                    view.LoadUrl(url, headers);
                    return;
                }
            }
            
            if (urlNotNull && OverrideErrorLoading(view, request.Url.ToString()))
            {
                return;
            }

            HttpError?.Invoke(view, request, errorResponse);

            base.OnReceivedHttpError(view, request, errorResponse);
        }
        
        /// <summary>
        /// True only when Loading exists and returns true; subclasses can replace this to take over
        /// failed loads.
        /// </summary>
        protected virtual bool OverrideErrorLoading(WebView webView, string url)
        {
            return Loading?.Invoke(webView, url) == true;
        }

        public override void OnReceivedHttpAuthRequest(WebView view, HttpAuthHandler handler, string host, string realm)
        {
            // Without credentials the method returns without calling Proceed or the base handler.
            if (HttpAuthCredentials == null)
            {
                return;
            }
            handler.Proceed(HttpAuthCredentials.Value.Item1, HttpAuthCredentials.Value.Item2);
        }
    }
}
