/*
 * Shows the start onboardings in a full-screen dialog: a WebView loads ViewModel.Url, and the skip
 * button triggers CloseCommand. A subscription to the same command dismisses the dialog, so any
 * trigger of CloseCommand closes it. Both the click binding and the subscription end with the view
 * lifecycle. The view model is built from a navigation parameter that must be present.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Common.AdminTool.Onboardings;
using EBind;

namespace Lanmerio.Android.Tooltips
{
    /// <summary>
    /// The start onboardings: their web page over the whole screen, with a skip button that closes
    /// them.
    /// </summary>
    internal class OnboardingsFragment : BaseDialogFragment<OnboardingsViewModel>
    {
        public OnboardingsFragment(Func<OnboardingsViewModel.Parameter, OnboardingsViewModel> newViewModel)
            : base(f => newViewModel(f.RequireNavParam<OnboardingsViewModel.Parameter>()))
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_onboardings;

        public override int Theme => Resource.Style.FullScreenDialog;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var webView = view.FindViewById<WebView>(Resource.Id.web)!;
            var skipButton = view.FindViewById<Button>(Resource.Id.skipButton)!;

            skipButton.Text = ViewModel.SkipText;

            // JavaScript and DOM storage are switched on for the page's scripts and their storage.
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.DomStorageEnabled = true;
            // Together with UseWideViewPort this lays the page out at its own viewport width and
            // zooms it out to fit the screen.
            webView.Settings.LoadWithOverviewMode = true;
            webView.Settings.UseWideViewPort = true;
            // The client is set before LoadUrl, so it already handles the first page load.
            webView.SetWebViewClient(new CustomWebViewClient());
            webView.LoadUrl(ViewModel.Url);

            new EBinding
            {
                { skipButton, nameof(skipButton.Click), ViewModel.CloseCommand.Trigger }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // Dismissing here, not in the click handler, lets the view model close the dialog
            // through the command as well.
            ViewModel.CloseCommand.SafeSubscribe(_ => Dismiss(), ViewLifecycleOwner);
        }
    }
}
