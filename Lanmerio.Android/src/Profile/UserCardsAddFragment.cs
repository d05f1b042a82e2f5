/*
 * Hosts the bank's card-adding page in a WebView. The page callbacks report loading, load and
 * error to the view model, which picks the visual state and sends the address to load through a
 * command. When the flow is done, the view model asks through another command to leave this
 * screen. The error texts and the retry button follow the view model.
 */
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
        /// <summary>
        /// Assigned in OnViewCreated before the load command is subscribed, so that handler never
        /// reads it unset.
        /// </summary>
        private WebView _webView = null!;

        public UserCardsAddFragment(Func<AndroidX.Fragment.App.Fragment, UserCardsAddViewModel> newViewModel) : base(newViewModel)
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_user_cards_add;

        protected override bool HasNavigationButton() => true;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var page = WebPageViews.Setup(view, ViewModel.OnPageLoading, ViewModel.OnPageLoaded, ViewModel.OnError);
            _webView = page.WebView;
            ToolbarTitle = ViewModel.ScreenTitle;

            var viewSwitch = new VisibilitySwitch.VisibilitySwitch<VisualState>(ViewModel.State)
            {
                { VisualState.Default, _webView },
                { VisualState.InProgress, _webView, page.LoadingView },
                { VisualState.Error, page.ErrorLayout },
            };

            new EBinding
            {
                () => viewSwitch.State == ViewModel.State,
                () => page.ErrorTitle.Text == ViewModel.ErrorMessage,
                () => page.ErrorMessage.Text == ViewModel.ErrorHint,
                () => page.RetryButton.Text == ViewModel.ErrorButtonText,
                { page.RetryButton, nameof(page.RetryButton.Click), ViewModel.Retry },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            ViewModel.LoadTokenUrlCommand.SafeSubscribe(url => _webView.LoadUrl(url), ViewLifecycleOwner);
            // Going back pops this screen off the parent's back stack, returning to the screen
            // that opened it.
            ViewModel.GoBackCommand.SafeSubscribe(_ => ParentFragmentManager.PopBackStack(), ViewLifecycleOwner);
        }
    }
}
