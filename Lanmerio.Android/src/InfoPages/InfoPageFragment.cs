/*
 * Shows one info page in a web view, with separate loading, error and content views. Bindings keep
 * the toolbar title, the error texts and the visible view in step with the view model. The page is
 * reloaded whenever the state, content type, content or url changes, but only while the state is
 * Content. Retry clicks go back to the view model.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.InfoPages;
using Lanmerio.Common.InfoPages.DTO;
using EBind;

namespace Lanmerio.Android.InfoPages
{
    /// <summary>
    /// One info page: its text as html in a web view, or its url opened there.
    /// </summary>
    internal class InfoPageFragment : BaseToolbarFragment<InfoPageViewModel>
    {
        /// <summary>
        /// RequireNavParam is used here, so this screen expects to be opened with a parameter.
        /// </summary>
        public InfoPageFragment(Func<InfoPageViewModel.Parameter, InfoPageViewModel> newViewModel)
            : base(f => newViewModel(f.RequireNavParam<InfoPageViewModel.Parameter>()))
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_info_page;

        protected override bool HasNavigationButton() => true;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var contentWebView = view.RequireView<WebView>(Resource.Id.contentWebView);
            var loadingView = view.RequireView<View>(Resource.Id.loadingView);
            var errorView = view.RequireView<View>(Resource.Id.errorView);
            var errorMessage = view.RequireView<TextView>(Resource.Id.error_message);
            var errorHint = view.RequireView<TextView>(Resource.Id.error_hint);
            var retryButton = view.RequireView<Button>(Resource.Id.retry_button);

            retryButton.Text = ViewModel.ErrorButtonText;

            // Maps each visual state to its view; SwitchState in the binding below picks among
            // them as the state changes.
            var visibilitySwitch = new VisibilitySwitch.VisibilitySwitch<VisualState>(ViewModel.State)
            {
                { VisualState.Loading, loadingView },
                { VisualState.Content, contentWebView },
                { VisualState.Error, errorView }
            };

            new EBinding
            {
                { () => ToolbarTitle == ViewModel.Title },
                { () => errorMessage.Text == ViewModel.ErrorTitle },
                { () => errorHint.Text == ViewModel.ErrorMessage },
                { () => ShowContent(contentWebView, ViewModel.State, ViewModel.ContentType, ViewModel.Content, ViewModel.Url) },
                { () => visibilitySwitch.SwitchState(ViewModel.State) },
                { retryButton, nameof(retryButton.Click), ViewModel.RetryClick }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        private static void ShowContent(WebView webView, VisualState state, InfoContentType contentType, string content, string url)
        {
            // Loading and error states leave the web view untouched, so whatever it last loaded
            // stays in it.
            if (state != VisualState.Content)
            {
                return;
            }

            if (contentType == InfoContentType.Url)
            {
                webView.LoadUrl(url);
            }
            else
            {
                // Base64 stops LoadData from reading characters such as # or % in the html as url
                // syntax. For example, "a#b" becomes "YSNi".
                var encoded = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(content));
                // The charset in the mime type makes the decoded bytes read as UTF-8, which
                // matches the encoding above.
                webView.LoadData(encoded, "text/html; charset=utf-8", "base64");
            }
        }
    }
}
