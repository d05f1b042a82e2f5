using System;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Lanmerio.Android.Extensions;

namespace Lanmerio.Android.Base
{
    /// <summary>
    /// The views of a screen showing an outside web page (payment, adding a card): the page, its
    /// loader and its error with retry. The page runs scripts and keeps its storage; every address
    /// it goes to, its end and its errors go to the screen's view model.
    /// </summary>
    internal sealed class WebPageViews
    {
        private WebPageViews(View view)
        {
            WebView = view.RequireView<WebView>(Resource.Id.web);
            LoadingView = view.RequireView<View>(Resource.Id.loadingView);
            ErrorLayout = view.RequireView<View>(Resource.Id.errorLayout);
            ErrorTitle = view.RequireView<TextView>(Resource.Id.errorTitleTextView);
            ErrorMessage = view.RequireView<TextView>(Resource.Id.errorMessageTextView);
            RetryButton = view.RequireView<Button>(Resource.Id.retryButton);
        }

        public WebView WebView { get; }
        public View LoadingView { get; }
        public View ErrorLayout { get; }
        public TextView ErrorTitle { get; }
        public TextView ErrorMessage { get; }
        public Button RetryButton { get; }

        /// <summary>
        /// onPageLoading answers whether the screen takes the address over (the page does not go
        /// there then).
        /// </summary>
        public static WebPageViews Setup(View view, Func<string, bool> onPageLoading, Action<string> onPageLoaded,
            Action<string> onError)
        {
            var views = new WebPageViews(view);
            views.WebView.Settings.JavaScriptEnabled = true;
            views.WebView.Settings.DomStorageEnabled = true;
            views.WebView.SetWebViewClient(new CustomWebViewClient
            {
                Loading = (_, url) => onPageLoading(url),
                Finished = (_, url) => onPageLoaded(url),
                WebViewError = (_, _, error) => onError(error.Description),
                HttpError = (_, _, response) => onError($"{response.StatusCode} {response.ReasonPhrase}"),
            });
            return views;
        }
    }
}
