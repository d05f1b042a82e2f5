/*
 * Extends the WebView client so a hosting screen can plug in delegates for navigation, page start
 * and finish, and load errors, while adding headers from an IHeaderInjector to URLs it accepts.
 * Both navigation overloads and the 403 handler follow one path: ask the injector, and if Inject
 * returns true, let Loading claim the URL or else load it with the headers. Error handlers first
 * offer the URL to OverrideErrorLoading, then filter by the Ignore flags before raising the error
 * delegates. Basic HTTP auth is answered from HttpAuthCredentials.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Webkit;
using Lanmerio.Common.DependencyInjection;
using Lanmerio.Common.Networking;
using static Lanmerio.Common.Networking.IHeaderInjector;

namespace Lanmerio.Android.Base
{
    public class CustomWebViewClient : WebViewClient
    {
        public delegate void HttpErrorHandler(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse);
        public delegate void PageFinishedHandler(WebView view, string url);
        public delegate void PageStartedHandler(WebView view, string url);
        public delegate bool UrlLoadingHandler(WebView view, string url);
        public delegate void WebViewErrorHandler(WebView view, IWebResourceRequest request, WebResourceError error);

        /// <summary>
        /// Returning true from this delegate means the URL was handled and the WebView must not
        /// load it.
        /// </summary>
        public UrlLoadingHandler Loading { get; set; }
        public PageStartedHandler Started { get; set; }
        public PageFinishedHandler Finished { get; set; }
        public WebViewErrorHandler WebViewError { get; set; }
        public HttpErrorHandler HttpError { get; set; }
        public (string Username, string Password)? HttpAuthCredentials { get; set; }
        public bool IgnoreError400 { get; set; }
        public bool IgnoreErrConnectionReset { get; set; }
        public bool InjectQratorHeaders { get; set; } = true;

        /// <summary>
        /// Resolved from the static resolver once per client instance, when the field initializer
        /// runs.
        /// </summary>
        private readonly IHeaderInjector _injector =
            DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<IHeaderInjector>();

        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            if (!string.IsNullOrWhiteSpace(url))
            {
                if (InjectQratorHeaders && _injector.Inject(url, out var headers))
                {
                    // Returning true after LoadUrl stops the WebView from also loading the URL
                    // without the headers; Loading still gets first refusal.
                    if (Loading is not null && Loading(view, url)) return true;
                    view.LoadUrl(url, headers);
                    return true;
                }

                if (Loading is not null) return Loading(view, url);
            }

            return base.ShouldOverrideUrlLoading(view, url);
        }

	#pragma warning disable 6908
        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            var url = request?.Url?.ToString();
            // Falls back to an empty dictionary so Inject and LoadUrl get a non-null header map
            // even when the request carries none.
            var headers = request?.RequestHeaders ?? new Dictionary<string, string>();
            if (!string.IsNullOrWhiteSpace(url))
            {
                if (InjectQratorHeaders && _injector.Inject(url, headers))
                {
                    if (Loading is not null && Loading(view, url)) return true;
                    view.LoadUrl(url, headers);
                    return true;
                }

                if (Loading is not null) return Loading(view, url);
            }

            return base.ShouldOverrideUrlLoading(view, request);
        }
	#pragma warning restore 6908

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

	#pragma warning disable 4014,6908
        public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            var url = request?.Url?.ToString();
            if (!string.IsNullOrWhiteSpace(url) && OverrideErrorLoading(view, url))
                return;

            // Because && binds tighter than ||, the delegate fires when the flag is off or the
            // description contains neither code; with the flag on, an ERR_FAILED description
            // suppresses it, but the base handler still runs.
            if (!IgnoreErrConnectionReset || !error.Description.Contains("ERR_CONNECTION_RESET") && !error.Description.Contains("ERR_FAILED"))
                WebViewError?.Invoke(view, request, error);
            base.OnReceivedError(view, request, error);
        }

        public override void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
        {
            // A 400 is dropped entirely, skipping the override hook, the delegate and the base
            // handler.
            if (IgnoreError400 && errorResponse.StatusCode == 400)
                return;

            var url = request?.Url?.ToString();
            // On a 403, the URL is reloaded with injected headers instead of being reported, when
            // Inject returns true.
            if (InjectQratorHeaders && errorResponse.StatusCode == 403 && !string.IsNullOrWhiteSpace(url))
            {
                var headers = request.RequestHeaders ?? new Dictionary<string, string>();
                if (_injector.Inject(url, headers))
                {
                    view.LoadUrl(url, headers);
                    return;
                }
            }

            if (!string.IsNullOrWhiteSpace(url) && OverrideErrorLoading(view, url))
                return;

            HttpError?.Invoke(view, request, errorResponse);
            base.OnReceivedHttpError(view, request, errorResponse);
        }

        /// <summary>
        /// Subclasses can override this hook to redirect failed loads; by default it lets Loading
        /// claim the URL.
        /// </summary>
        protected virtual bool OverrideErrorLoading(WebView webView, string url) =>
            Loading is not null && Loading(webView, url);

        public override void OnReceivedHttpAuthRequest(WebView view, HttpAuthHandler handler, string host, string realm)
        {
            // Without credentials the request is left unanswered here; Item1 and Item2 below are
            // the Username and Password elements.
            if (!HttpAuthCredentials.HasValue)
                return;

            handler.Proceed(HttpAuthCredentials.Value.Item1, HttpAuthCredentials.Value.Item2);
        }
    #pragma warning restore 4014,6908
    }
}
