/*
 * Shows one image in a web view with a title and a close button. The fragment's view model is
 * built from its navigation parameter by the factory passed in. Once the view exists, the web view
 * is set up for pinch zoom and fit-to-width display, and then the image URL is loaded.
 */
using System;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using Lanmerio.Android.Base;
using Lanmerio.Android.Controls;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.ImagePreview;

namespace Lanmerio.Android.Common.ImagePreview
{
    /// <summary>
    /// The base class receives a factory that reads this fragment's navigation parameter and hands
    /// it to newViewModel.
    /// </summary>
    internal class ImagePreviewFragment(Func<ImagePreviewViewModel.Parameter, ImagePreviewViewModel> newViewModel)
        : BaseFragment<ImagePreviewViewModel>(thisFragment => newViewModel(thisFragment.RequireNavParam<ImagePreviewViewModel.Parameter>()))
    {
        private global::Android.Webkit.WebView _webView;

        protected override int LayoutId => Resource.Layout.image_preview_layout;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var titleTextView = view.FindViewById<TextView>(Resource.Id.toolbar_title);
            _webView = view.FindViewById<WebView>(Resource.Id.image_preview_web_view);
            var closeButton = view.FindViewById<ImageView>(Resource.Id.toolbar_back_btn);

            // The client and settings are applied before LoadUrl below, so the first load already
            // uses them. Header injection is switched off for this client.
            _webView.SetWebViewClient(new CustomWebViewClient { InjectQratorHeaders = false });
            _webView.Settings.DisplayZoomControls = false;
            // Pinch zoom stays enabled while the on-screen zoom buttons are hidden.
            _webView.Settings.BuiltInZoomControls = true;
            // Overview mode with a wide viewport makes the page open zoomed out, so the image fits
            // the width.
            _webView.Settings.LoadWithOverviewMode = true;
            _webView.Settings.UseWideViewPort = true;
            _webView.SetWebChromeClient(new WebChromeClient());

            titleTextView.Text = ViewModel.Title;
            _webView.LoadUrl(ViewModel.ImageUrl);

            // The binding is disposed with the view lifecycle rather than the fragment, so the
            // click handler does not outlive the view. A tap pops the top entry of the parent back
            // stack.
            new EBind.EBinding().Add(closeButton, "Click", () => ParentFragmentManager.PopBackStack()).AutoDisposeOnDestroy(ViewLifecycleOwner);
        }
    }
}
