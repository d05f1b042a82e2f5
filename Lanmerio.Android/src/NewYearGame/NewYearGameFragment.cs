using System;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Catalog;
using Lanmerio.Android.Common;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.NewYearGame;
using EBind;

namespace Lanmerio.Android.NewYearGame
{
    /// <summary>
    /// The New Year game: the game's web page, which talks to the app through posted messages. The
    /// view model decides which links stay in the page, which open a category or the browser, and
    /// when the game closes.
    /// </summary>
    internal class NewYearGameFragment : BaseFragment<NewYearGameViewModel>
    {
        private const string MessageInterfaceName = "jsBridge";

        private WebView? _webView;

        public NewYearGameFragment(Func<AndroidX.Fragment.App.Fragment, NewYearGameViewModel> newViewModel) : base(newViewModel)
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_new_year_game;

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ViewModel.CloseCommand.SafeSubscribe(_ => Close(), this);
            // A universal link handed off by the game navigates elsewhere, so the game steps
            // aside first.
            ViewModel.PrepareDelayedNavigationCommand.SafeSubscribe(_ => Close(), this);
            ViewModel.OpenSystemBrowserCommand.SafeSubscribe(url => LaunchSystemBrowser(url), this);
            ViewModel.OpenCategoryCommand.SafeSubscribe(OpenCategory, this);
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            _webView = view.FindViewById<WebView>(Resource.Id.gameWebView)!;
            var closeButton = view.FindViewById<ImageView>(Resource.Id.closeButton)!;
            var loadingView = view.FindViewById(Resource.Id.loadingView)!;
            var errorView = view.FindViewById(Resource.Id.errorView)!;
            var errorTitle = view.FindViewById<TextView>(Resource.Id.error_message)!;
            var errorMessage = view.FindViewById<TextView>(Resource.Id.error_hint)!;
            var retryButton = view.FindViewById<Button>(Resource.Id.retry_button)!;
            var backButton = view.FindViewById<Button>(Resource.Id.back_button)!;

            retryButton.Text = ViewModel.ErrorButtonText;
            backButton.Text = ViewModel.BackButtonText;

            _webView.Settings.JavaScriptEnabled = true;
            _webView.Settings.DomStorageEnabled = true;
            _webView.SetWebChromeClient(new WebChromeClient());
            _webView.AddJavascriptInterface(new JSPostMessageInterface(ViewModel.OnMessageReceived), MessageInterfaceName);
            _webView.SetWebViewClient(new CustomWebViewClient
            {
                Loading = (_, url) => ViewModel.Loading(url),
                Finished = (_, url) => ViewModel.Finished(url),
                WebViewError = (_, request, _) =>
                {
                    // Only a failed page breaks the game; failed images or scripts of it do not.
                    if (request?.IsForMainFrame ?? true)
                    {
                        ViewModel.OnError();
                    }
                },
                IgnoreErrConnectionReset = true
            });

            // The page loads what the view model asks for, and hears the messages it posts, only
            // while this view exists.
            ViewModel.LoadUrlCommand.SafeSubscribe(url => _webView?.LoadUrl(url), ViewLifecycleOwner);
            ViewModel.PostMessageCommand.SafeSubscribe(PostMessage, ViewLifecycleOwner);

            var visibilitySwitch = new VisibilitySwitch.VisibilitySwitch<NewYearGameViewModel.VisualState>(ViewModel.State)
            {
                { NewYearGameViewModel.VisualState.InProgress, loadingView },
                { NewYearGameViewModel.VisualState.Default, _webView },
                { NewYearGameViewModel.VisualState.Error, errorView }
            };

            new EBinding
            {
                () => visibilitySwitch.SwitchState(ViewModel.State),
                () => errorTitle.Text == ViewModel.ErrorTitle,
                () => errorMessage.Text == ViewModel.ErrorMessage,
                { retryButton, nameof(retryButton.Click), ViewModel.OnReload },
                { backButton, nameof(backButton.Click), ViewModel.OnCloseClick },
                { closeButton, nameof(closeButton.Click), ViewModel.OnCloseClick }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        public override void OnDestroyView()
        {
            _webView?.RemoveJavascriptInterface(MessageInterfaceName);
            _webView?.Destroy();
            _webView = null;
            base.OnDestroyView();
        }

        /// <summary>
        /// Hands a message to the page as a window message event.
        /// </summary>
        private void PostMessage(string message)
        {
            var script = $"window.postMessage({Newtonsoft.Json.JsonConvert.ToString(message)}, '*');";
            _webView?.EvaluateJavascript(script, null);
        }

        /// <summary>
        /// The category list is added over the game with a back-stack entry, so Back returns to
        /// the game.
        /// </summary>
        private void OpenCategory(BrokerToken token)
        {
            ParentFragmentManager
                .BeginTransaction()
                .Hide(this)
                .Add<CatalogProductsFragment>(this, token.ToNavBundle())
                .AddToBackStack(null)
                .Commit();
        }

        /// <summary>
        /// The game was added over its caller with a back-stack entry; popping it returns there.
        /// </summary>
        private void Close()
        {
            if (IsAdded && !ParentFragmentManager.IsStateSaved)
            {
                ParentFragmentManager.PopBackStack();
            }
        }
    }
}
