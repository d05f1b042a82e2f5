using System;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using EBind;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.Profile.UserCards;

namespace Lanmerio.Android.Profile
{
    /// <summary>
    /// The bank's page where a card is added; when the page goes to the callback address the
    /// card is saved and the screen closes back to the cards.
    /// </summary>
    internal class UserCardsAddFragment : BaseToolbarFragment<UserCardsAddViewModel>
    {
        private WebView _webView = null!;

        public UserCardsAddFragment(Func<AndroidX.Fragment.App.Fragment, UserCardsAddViewModel> newViewModel) : base(newViewModel)
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_user_cards_add;

        protected override bool HasNavigationButton() => true;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            _webView = view.RequireView<WebView>(Resource.Id.web);
            var loadingView = view.RequireView<View>(Resource.Id.loadingView);
            var errorLayout = view.RequireView<View>(Resource.Id.errorLayout);
            var errorTitle = view.RequireView<TextView>(Resource.Id.errorTitleTextView);
            var errorMessage = view.RequireView<TextView>(Resource.Id.errorMessageTextView);
            var retryButton = view.RequireView<Button>(Resource.Id.retryButton);

            ToolbarTitle = ViewModel.ScreenTitle;
            _webView.Settings.JavaScriptEnabled = true;
            _webView.Settings.DomStorageEnabled = true;
            _webView.SetWebViewClient(new CustomWebViewClient
            {
                Loading = (_, url) => ViewModel.OnPageLoading(url),
                Finished = (_, url) => ViewModel.OnPageLoaded(url),
                WebViewError = (_, _, error) => ViewModel.OnError(error.Description),
            });

            var viewSwitch = new VisibilitySwitch.VisibilitySwitch<VisualState>(ViewModel.State)
            {
                { VisualState.Default, _webView },
                { VisualState.InProgress, _webView, loadingView },
                { VisualState.Error, errorLayout },
            };

            new EBinding
            {
                () => viewSwitch.State == ViewModel.State,
                () => errorTitle.Text == ViewModel.ErrorMessage,
                () => errorMessage.Text == ViewModel.ErrorHint,
                () => retryButton.Text == ViewModel.ErrorButtonText,
                { retryButton, nameof(retryButton.Click), ViewModel.Retry },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            ViewModel.LoadTokenUrlCommand.SafeSubscribe(url => _webView.LoadUrl(url), ViewLifecycleOwner);
            ViewModel.GoBackCommand.SafeSubscribe(_ => ParentFragmentManager.PopBackStack(), ViewLifecycleOwner);
        }
    }
}
