/*
 * Shows one promotion in a WebView, either as HTML from the view model's description or as a page
 * loaded from its URL, with loading, success and error layouts switched by the view model's State.
 * The view model decides how links are handled, receives page-load notices, and asks the fragment
 * to open the system browser or product details. Browser requests are subscribed for the
 * fragment's whole life, while view-based bindings end when the view is destroyed.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Lifecycle;
using Lanmerio.Android.Base;
using Lanmerio.Android.Catalog;
using Lanmerio.Android.Extensions;
using Lanmerio.Common;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Promotions;
using Java.Interop;
using VisibilitySwitch;
using Xamarin.Essentials;

namespace Lanmerio.Android.Promotions
{
    [Register("lanmerio.Android.Promotions.PromotionFragment")]
    internal class PromotionFragment : BaseToolbarFragment<PromotionViewModel>
    {
        private LinearLayout? _linearLayout;
        private TextView? _toolbarTitle;
        private WebView? _webView;
        private ConstraintLayout? _errorLayout;
        
        /// <summary>
        /// The view model is built from the navigation parameter stored in the fragment's
        /// arguments.
        /// </summary>
        public PromotionFragment(Func<PromotionViewModel.Parameter, PromotionViewModel> newViewModel) : base(thisFragment => newViewModel(thisFragment.RequireNavParam<PromotionViewModel.Parameter>()))
        {
        }

        protected override int LayoutId => Resource.Layout.new_fragment_promotion; 
        
        protected override bool HasNavigationButton() => true;

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // StartWith emits OnStartRedirectUrl before any command value, so a redirect known at
            // creation opens the browser as soon as this subscribes. A blank start value is
            // dropped by OpenBrowser.
            ViewModel.OpenSystemBrowserCommand.StartWith(ViewModel.OnStartRedirectUrl)
                .SafeSubscribe(u =>
                {
                    OpenBrowser(u);
                }, this);
        }
        
        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            
            var loadingLayout = view.FindViewById(Resource.Id.loadingLayout)!;
            _toolbarTitle = view.FindViewById<TextView>(Resource.Id.textView_toolbarTitle);
            _webView = view.FindViewById<WebView>(Resource.Id.webView);
            var baseWebViewLayout = view.FindViewById<FrameLayout>(Resource.Id.webViewLayout);
            _errorLayout = view.FindViewById<ConstraintLayout>(Resource.Id.errorLayout);
            
            _webView.VerticalScrollBarEnabled = false;
            _webView.HorizontalScrollBarEnabled = false;
            // JavaScript and DOM storage are turned on for the promotion content, while scrollbars
            // and zoom buttons stay hidden.
            _webView.Settings.JavaScriptEnabled = true;
            _webView.Settings.DomStorageEnabled = true;
            _webView.Settings.DisplayZoomControls = false;
            _webView.Settings.LoadWithOverviewMode = true;
            _webView.SetWebChromeClient(new WebChromeClient());
            
            // Each state maps to the single layout to show: the loading layout, the web view
            // container, or the error layout.
            var visibilitySwitch = new VisibilitySwitch<VisualState>(ViewModel.State)
            {
                {VisualState.Loading, loadingLayout},
                {VisualState.Success, baseWebViewLayout},
                {VisualState.Error, _errorLayout},
            };

            // Each entry runs an action that reads the view model, tying the visible layout to
            // State and the page setup to PromotionKind.
            var binding = new EBind.EBinding
            {
                () => visibilitySwitch.SwitchState(ViewModel.State),
                () => SetData(ViewModel.PromotionKind)
            };
            binding.AutoDispose(ViewLifecycleOwner, Lifecycle.Event.OnDestroy);
            
            // Product requests from the view model open the details screen, and the subscription
            // ends with the view.
            ViewModel.OpenProductDetailsCommand.SafeSubscribe(OpenPeoductDetails, ViewLifecycleOwner);
        }

        private void SetData(PromotionKind? promotionKind)
        {
            // Nothing is set up until the view model knows the promotion kind. A kind other than
            // Native or WebView sets only the title and leaves the web view unloaded.
            if (promotionKind is null)
                return;

            _toolbarTitle!.Text = ViewModel.Title;
            
            if (promotionKind != null)
                switch (promotionKind)
                    {
                        case PromotionKind.Native:
                            SetupAsNative();
                            break;
                        case PromotionKind.WebView:
                            SetupAsWebView();
                            break;
                    }

        }

        private void SetupAsNative()
        {
            // Each of the web view clients used here reports a finished page to
            // ViewModel.OnPageLoad and asks Loading about URLs.
            _webView.SetWebViewClient(new BrowserWebViewClient
            {
                Finished = (webView, url) =>
                {
                    ViewModel.OnPageLoad();
                },
                Loading = Loading
            });
            // Native HTML opens at 300 percent scale with the wide viewport off, while URL pages
            // use 100 percent with it on.
            _webView.SetInitialScale(300);
            _webView.Settings.UseWideViewPort = false;
            _webView.Settings.DefaultTextEncodingName = "utf-8";
            // The description goes in as base64 with the charset in the MIME type, so a '#' or '%'
            // in it does not cut it off and non-ASCII text is not garbled.
            var encoded = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(ViewModel.DescriptionHtml!));
            _webView.LoadData(encoded, "text/html; charset=utf-8", "base64");
        }

        private void SetupAsWebView()
        {
            // Digital catalog pages get their own client type, and both branches share the same
            // finished and link callbacks.
            if (ViewModel.IsDigitalCatalog)
            {
                _webView.SetWebViewClient(new DigitalCatalogWebViewClient
                {
                    Finished = (webView, url) =>
                    {
                        ViewModel.OnPageLoad();
                    },
                    Loading = Loading
                });
            }
            else
            {
                _webView.SetWebViewClient(new CustomWebViewClient
                {
                    Finished = (webView, url) =>
                    {
                        ViewModel.OnPageLoad();
                    },
                    Loading = Loading
                });
            }
            
            _webView.SetInitialScale(100);
            _webView.Settings.UseWideViewPort = true;
            _webView.LoadUrl(ViewModel.Url!);
        }

        /// <summary>
        /// Hands each URL the client reports to the view model's HandleLink and returns its answer,
        /// so link routing is decided in the view model.
        /// </summary>
        private bool Loading(WebView webView, string url)
        {
            return ViewModel.HandleLink(url);
        }

        private void OpenBrowser(string? url)
        {
            if (string.IsNullOrWhiteSpace(url))
                return;

            // Failures to parse the URL or start the activity are caught and dropped, and with no
            // current activity no browser opens.
            try
            {
                var uri = global::Android.Net.Uri.Parse(url);
                var intent = new Intent(Intent.ActionView, uri);
                Platform.CurrentActivity?.StartActivity(intent);
            }
            catch (Exception)
            {
                // ignored
            }
        }
        
        private void OpenPeoductDetails(ProductDetailsViewModel.Parameter parameter)
        {
            // This fragment is hidden rather than replaced, and the transaction goes on the back
            // stack, so Back removes the details fragment and shows this one again with its
            // existing views.
            ParentFragmentManager.BeginTransaction()
                .Hide(this)
                .Add<ProductDetailsFragment>(ParentFragment, parameter.ToNavBundle(), containerId: Resource.Id.fullTabFrameLayout)
                .AddToBackStack(null)
                .Commit();
        }
    }
}
