/*
 * Shows the screen for an order that was created but not paid. It binds the screen's texts,
 * buttons and state to the view model and turns the view model's navigation commands into fragment
 * transactions on the parent fragment manager. Command subscriptions and the back-press callback
 * are set up once per fragment in OnCreate, while view lookups and bindings are rebuilt in
 * OnViewCreated and disposed with the view. Opening payment or the orders list first pops this
 * screen's back-stack entry, then hides whichever fragment is left on top and adds the new one
 * above it. Back presses reach the close command only while this fragment is not hidden.
 */
using System;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Activity;
using Lanmerio.Android.Base;
using Lanmerio.Android.Controls;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.Profile.Orders;
using Lanmerio.Common.Ecom.Cart.ViewModels;
using Google.Android.Material.BottomNavigation;
using VisibilitySwitch;
using Button = Android.Widget.Button;

namespace Lanmerio.Android.Ecom.Cart
{
    internal class CheckoutOrderNotPaidFragment
        : BaseFragment<CheckoutOrderNotPaidViewModel>
    {
        /// <summary>
        /// Kept so OnHiddenChanged can switch it on and off; it is assigned in OnCreate, so it is
        /// null before that runs.
        /// </summary>
        private OnBackPressedCallback _backPressCallback;

        /// <summary>
        /// The view model is built from the navigation parameter this fragment was opened with, so
        /// that parameter must be present in the fragment's arguments.
        /// </summary>
        public CheckoutOrderNotPaidFragment(Func<CheckoutOrderNotPaidViewModel.Parameter, CheckoutOrderNotPaidViewModel> newViewModel)
            : base(thisFragment => newViewModel(thisFragment.RequireNavParam<CheckoutOrderNotPaidViewModel.Parameter>()))
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_checkout_order_not_paid;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The callback is registered with this fragment as its lifecycle owner, so back
            // presses fire CloseCommand instead of the default back handling.
            _backPressCallback =
                RequireActivity().OnBackPressedDispatcher.AddCallback(this, ViewModel.CloseCommand.Trigger);

            // The view is looked up once here and captured by the handlers below, which read the
            // selected tab when each command fires, not when it is subscribed.
            var _bottomNavigation =
                (Activity as global::Android.App.Activity)?.FindViewById<BottomNavigationView>(Resource.Id.bottomNavigation);
            
            ViewModel.ReturnToCheckoutCommand.SafeSubscribe(_ => { ParentFragmentManager.PopBackStack(); }, this);
            
            ViewModel.ReturnToCartCommand.SafeSubscribe(_ =>
            {
                // When the cart tab is selected, the stack is popped with no name and flag 1; on
                // any other tab only the top entry is popped.
                if (_bottomNavigation.SelectedItemId ==  Resource.Id.cart_graph)
                    ParentFragmentManager.PopBackStack(null, 1);
                else
                    ParentFragmentManager.PopBackStack();
            }, this);

            ViewModel.OpenPaymentCommand.SafeSubscribe(parameter =>
            {
                var checkoutWebViewParams = parameter.ToNavBundle();

                var manager = ParentFragmentManager;
                // Popped synchronously so that Fragments.Last() below already sees the fragment
                // beneath this screen rather than this screen; Last throws if the manager holds no
                // fragments.
                manager
                    .PopBackStackImmediate();
                var currentFragment = manager.Fragments.Last();

                // The new fragment gets its own back-stack entry, so going back from the web view
                // shows the hidden fragment again.
                manager
                    .BeginTransaction()
                    .AddToBackStack(null)
                    .Hide(currentFragment)
                    .Add<CheckoutWebViewFragment>(currentFragment, checkoutWebViewParams)
                    .Commit();
            }, this);

            ViewModel.OpenOrdersCommand.SafeSubscribe(_ =>
            {
                var manager = ParentFragmentManager;
                // The home and cart tabs take the flag-1 pop; on other tabs one entry is popped,
                // so the orders list is added above whatever preceded this screen.
                if (_bottomNavigation.SelectedItemId == Resource.Id.cart_graph ||
                    _bottomNavigation.SelectedItemId == Resource.Id.navigation_home)
                {
                    manager.PopBackStackImmediate(null, 1);
                }
                else
                {
                    manager.PopBackStackImmediate();
                }
                var currentFragment = manager.Fragments.Last();

                manager
                    .BeginTransaction()
                    .AddToBackStack(null)
                    .Hide(currentFragment)
                    .Add<OrdersFragment>(currentFragment)
                    .Commit();
            }, this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            var addedState = view.RequireView<ViewGroup>(Resource.Id.orderNotPaidAdded);
            var error = view.RequireView<ViewGroup>(Resource.Id.error);

            var title = view.RequireView<TextView>(Resource.Id.checkoutOrderNotPaidTitle);
            var closeBtn = view.RequireView<View>(Resource.Id.closeBtn);
            var returnToPaymentButton = view.RequireView<Button>(Resource.Id.returnToPaymentButton);
            var orderPriceTitle = view.RequireView<TextView>(Resource.Id.priceTitle);
            var cancelOrderButton = view.RequireView<Button>(Resource.Id.cancelOrderButton);
            var orderPriceText = view.RequireView<TextView>(Resource.Id.priceText);
            
            var receiveMethodTitle = view.RequireView<TextView>(Resource.Id.receiveMethod);
            var receiveMethodText = view.RequireView<TextView>(Resource.Id.receiveMethodText);
            var receiveTimeTitle = view.RequireView<TextView>(Resource.Id.receiveTime);
            var receiveTimeText = view.RequireView<TextView>(Resource.Id.receiveTimeText);
            
            var info = view.RequireView<SnackView>(Resource.Id.snackView);

            returnToPaymentButton.Text = ViewModel.ReturnToPaymentText;
            cancelOrderButton.Text = ViewModel.CancelOrderText;
            orderPriceTitle.Text = ViewModel.OrderPriceTitle;
            
            info.TextView.SetTextAppearance(Resource.Style.SnackBarTextView);
            info.Text = ViewModel.InfoText;
            
            // Starts on the order panel; the binding below moves it to whichever state the view
            // model reports.
            var visibilitySwitch = new VisibilitySwitch.VisibilitySwitch<CheckoutOrderNotPaidViewModel.VisualState>(
                CheckoutOrderNotPaidViewModel.VisualState.OrderNotPaidAdded
            )
            {
                {CheckoutOrderNotPaidViewModel.VisualState.OrderNotPaidAdded, addedState},
                {CheckoutOrderNotPaidViewModel.VisualState.Error, error}
            };

            // Keeps the title, price, receive-method and receive-time texts and the cancel
            // button's visibility in step with the view model, and routes clicks to its commands;
            // the binding lives only as long as the view, not the fragment.
            var binding = new EBind.EBinding
            {
                {() => visibilitySwitch.SwitchState(ViewModel.State)},
                {() => title.Text == ViewModel.TitleText},
                {closeBtn, nameof(closeBtn.Click), ViewModel.CloseButtonClickCommand.Trigger},
                {returnToPaymentButton, nameof(returnToPaymentButton.Click), ViewModel.ReturnToPaymentCommand.Trigger},
                {() => cancelOrderButton.Visibility == ViewModel.CancelOrderAvailable.ToVisibility()},
                {cancelOrderButton, nameof(cancelOrderButton.Click), ViewModel.CancelOrderCommand.Trigger},
                {() => orderPriceText.Text == ViewModel.OrderPriceText},
                
                {() => receiveMethodTitle.Text == ViewModel.ReceiveMethodTitle},
                {() => receiveMethodText.Text == ViewModel.ReceiveMethodText},
                {() => receiveTimeTitle.Text == ViewModel.ReceiveTimeTitle},
                {() => receiveTimeText.Text == ViewModel.ReceiveTimeText},
            };


            binding.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        /// <summary>
        /// While another fragment added by the handlers above covers this one, the callback is off
        /// so back presses go to the fragment on top; showing this fragment again turns it back on.
        /// </summary>
        public override void OnHiddenChanged(bool hidden)
        {
            base.OnHiddenChanged(hidden);
            _backPressCallback.Enabled = !hidden;
        }
    }
}
