using System;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Activity;
using EBind;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Cart.ViewModels;

namespace Lanmerio.Android.Ecom.Cart
{
    /// <summary>
    /// The online payment page. The view model reads every address the page goes to: the return
    /// address leads to the success screen, the failure address (or Back) to "order not paid".
    /// </summary>
    internal class CheckoutWebViewFragment : BaseToolbarFragment<CheckoutWebViewModel>
    {
        private WebView _webView;
        private OnBackPressedCallback _backPressCallback;

        public CheckoutWebViewFragment(Func<CheckoutWebViewModel.Parameter, CheckoutWebViewModel> newViewModel)
            : base(thisFragment => newViewModel(thisFragment.RequireNavParam<CheckoutWebViewModel.Parameter>()))
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_checkout_web_view;

        protected override bool HasNavigationButton() => true;

        /// <summary>
        /// Leaving the page by the toolbar goes where Back goes: the order stays unpaid.
        /// </summary>
        protected override void OnNavigationButtonClick() => ViewModel.OnBackCommand.Trigger();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Back does not pop the page: the view model opens "order not paid" instead.
            _backPressCallback = RequireActivity().OnBackPressedDispatcher.AddCallback(this, ViewModel.OnBackCommand.Trigger);

            ViewModel.SuccessfulPaymentCommand
                .SafeSubscribe(p => ReplaceWith<CheckoutSuccessFragment>(p.ToNavBundle()), this);
            ViewModel.OpenOrderNotPaidCommand
                .SafeSubscribe(p => ReplaceWith<CheckoutOrderNotPaidFragment>(p.ToNavBundle()), this);
            ViewModel.ReturnToCheckoutCommand.SafeSubscribe(_ => ParentFragmentManager.PopBackStack(), this);
            // Back to the cart: the whole stack of the tab is popped.
            ViewModel.ReturnToCartCommand.SafeSubscribe(
                _ => ParentFragmentManager.PopBackStack(null, AndroidX.Fragment.App.FragmentManager.PopBackStackInclusive), this);
            ViewModel.OpenSystemBrowserCommand.SafeSubscribe(url => LaunchSystemBrowser(url), this);
            ViewModel.OpenThirdPartyAppCommand.SafeSubscribe(url => LaunchSystemBrowser(url), this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var page = WebPageViews.Setup(view, ViewModel.OnPageLoading, ViewModel.OnPageLoaded, ViewModel.OnError);
            _webView = page.WebView;
            ToolbarTitle = ViewModel.Title;

            // The loader stays over the page while it loads; an error hides the page.
            var viewSwitch = new VisibilitySwitch.VisibilitySwitch<CheckoutWebViewModel.VisualState>(ViewModel.State)
            {
                { CheckoutWebViewModel.VisualState.Default, _webView },
                { CheckoutWebViewModel.VisualState.InProgress, _webView, page.LoadingView },
                { CheckoutWebViewModel.VisualState.Error, page.ErrorLayout },
            };

            new EBinding
            {
                () => viewSwitch.State == ViewModel.State,
                () => page.ErrorTitle.Text == ViewModel.ErrorTitle,
                () => page.ErrorMessage.Text == ViewModel.ErrorMessage,
                () => page.RetryButton.Text == ViewModel.ErrorButtonTitle,
                { page.RetryButton, nameof(page.RetryButton.Click), ViewModel.Retry },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            ViewModel.ReloadCommand.SafeSubscribe(_ => _webView.Reload(), ViewLifecycleOwner);

            _webView.LoadUrl(ViewModel.Url);
        }

        /// <summary>
        /// The page leaves the stack and the next screen is added over the screen beneath it, so
        /// Back from there does not come back to the payment page.
        /// </summary>
        private void ReplaceWith<TFragment>(Bundle arguments) where TFragment : AndroidX.Fragment.App.Fragment
        {
            var manager = ParentFragmentManager;
            manager.PopBackStackImmediate();
            var currentFragment = manager.Fragments.Last();

            manager
                .BeginTransaction()
                .AddToBackStack(null)
                .Hide(currentFragment)
                .Add<TFragment>(currentFragment, arguments)
                .Commit();
        }
    }
}
