/*
 * Fragment that shows a web view for a WebViewModel built from the navigation parameters. Commands
 * from the view model drive it: load raw HTML or a URL, open a link in the system browser, push
 * product details over this fragment, or pop itself. Every link the page navigates to goes through
 * the view model's HandleLink. Subscriptions made in OnCreate live as long as the fragment. Those
 * made in OnViewCreated are tied to the view lifecycle, so they are made again when the view is
 * recreated.
 */
using System;
using System.Net.Http;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using Lanmerio.Android.Base;
using Lanmerio.Common.Common;
using System.Reactive.Linq;
using Xamarin.Essentials;
using Lanmerio.Android.Catalog;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Android.Common
{
    [Register("lanmerio.Android.Common.WebFragment")]
    class WebFragment : BaseToolbarFragment<WebViewModel> {
        private TextView _toolbarTitle;
        private WebView _webView;

        /// <summary>
        /// The factory receives the fragment itself, so the navigation parameters are read from its
        /// arguments when the view model is created.
        /// </summary>
        public WebFragment(Func<WebViewModel.Parameter, WebViewModel> newViewModel) : base(
            thisFragment => {
                var navParams = thisFragment.RequireNavParam<WebViewModel.Parameter>();
                return newViewModel(navParams);
            }) { }

        protected override int LayoutId => Resource.Layout.fragment_web;

        protected override bool HasNavigationButton() {
            return true;
        }

        public override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);

            ViewModel.OpenSystemBrowserCommand.SafeSubscribe(OpenBrowser, this);
            ViewModel.OpenProductDetailsCommand.SafeSubscribe(OpenProductDetails, this);
            // The command's value is ignored. This fragment is popped at once.
            ViewModel.CloseCommand.SafeSubscribe(_ => ParentFragmentManager.PopBackStackImmediate(), this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState) {
            base.OnViewCreated(view, savedInstanceState);
            
            _toolbarTitle = view.FindViewById<TextView>(Resource.Id.toolbarTitle);
            _webView = view.FindViewById<WebView>(Resource.Id.web);

            _toolbarTitle.Text = string.Empty;
            _webView.VerticalScrollBarEnabled = false;
            _webView.HorizontalScrollBarEnabled = false;
            // JavaScript and DOM storage are enabled so that script-driven pages can run.
            _webView.Settings.JavaScriptEnabled = true;
            _webView.Settings.DomStorageEnabled = true;
            _webView.Settings.DisplayZoomControls = false;
            _webView.Settings.LoadWithOverviewMode = true;
            _webView.SetWebChromeClient(new WebChromeClient());

            // The page loads once the web view is there: the view model may have its address
            // before the view is created.
            ViewModel.LoadContentCommand.StartWith(ViewModel.Content).SafeSubscribe(LoadNative, ViewLifecycleOwner);
            ViewModel.LoadUrlCommand.StartWith(ViewModel.Url).SafeSubscribe(LoadWeb, ViewLifecycleOwner);
        }
        
        /// <summary>
        /// Both web view clients share this link handler. The decision comes from the view model.
        /// </summary>
        private bool Loading(WebView webView, string url) {
            return ViewModel.HandleLink(url);
        }

        private void LoadNative(string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return;
            }

            // A new client is set on every load so each mode gets its own client type. The
            // Finished callback does nothing.
            _webView.SetWebViewClient(new BrowserWebViewClient {
                Finished = (webView, url) => { },
                Loading = Loading
            });

            // HTML content is shown at 300% scale without a wide viewport.
            _webView.SetInitialScale(300);
            _webView.Settings.UseWideViewPort = false;
            _webView.Settings.DefaultTextEncodingName = "utf-8";
            // The content is Base64-encoded so characters like '#' or '%' in the HTML aren't read
            // as URL syntax by LoadData.
            var encoded = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(content));
            _webView.LoadData(encoded, "text/html; charset=utf-8", "base64");
        }

        private void LoadWeb(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            _webView.SetWebViewClient(new CustomWebViewClient {
                Finished = (webView, _) => { },
                Loading = Loading
            });
            // URL pages use 100% scale and a wide viewport, which undoes the settings LoadNative
            // may have applied.
            _webView.SetInitialScale(100);
            _webView.Settings.UseWideViewPort = true;
            _webView.LoadUrl(url);
        }
        
        private void OpenBrowser(string url) {
            if (string.IsNullOrWhiteSpace(url)) {
                return;
            }
            // A bad URL, or no app able to handle the intent, is swallowed. With no current
            // activity nothing happens.
            try {
                var uri = global::Android.Net.Uri.Parse(url);
                var intent = new Intent(Intent.ActionView, uri);
                Platform.CurrentActivity?.StartActivity(intent);
            }
            catch (Exception) {
            }
        }
        
        private void OpenProductDetails(ProductDetailsViewModel.Parameter parameter)
        {
            // This fragment is hidden rather than replaced, so its web view is kept. The
            // transaction goes on the back stack so Back returns here.
            ParentFragmentManager
                .BeginTransaction()
                .Hide(this)
                .Add<ProductDetailsFragment>(
                    this,
                    parameter.ToNavBundle(),
                    null,
                    Resource.Id.rootLayout)
                .AddToBackStack(null)
                .Commit();
        }
    }
}
