/*
 * Shows the confirmation screen after checkout, with a message, a hint and a receipt list of the
 * checked-out items. The base class builds the view model from this fragment's navigation
 * parameter. OnViewCreated fills the texts and list once and forwards the two button clicks to the
 * view model. The view model answers through two streams subscribed in OnCreate. One clears the
 * parent back stack and switches the activity's bottom navigation to the home tab. The other
 * stacks an orders screen over this one.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Lifecycle;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.Helpers;
using Lanmerio.Android.Profile.Orders;
using Lanmerio.Common.Ecom.Cart.ViewModels;
using Google.Android.Material.BottomNavigation;

namespace Lanmerio.Android.Ecom.Cart
{
    [global::Android.Runtime.Register("lanmerio.Android.Ecom.Cart.CheckoutSuccessDialogFragment")]
    class CheckoutSuccessFragment : BaseFragment<CheckoutSuccessViewModel>
    {
        private BottomNavigationView _bottomNavigation;

        protected override int LayoutId => Resource.Layout.CheckoutSuccess;

        /// <summary>
        /// The base class calls this factory with the fragment itself, so the view model is created
        /// from the navigation parameter delivered to this fragment.
        /// </summary>
        public CheckoutSuccessFragment(Func<CheckoutSuccessViewModel.Parameter, CheckoutSuccessViewModel> newViewModel) : base((thisFragment) =>
        {
            return newViewModel.Invoke(thisFragment.RequireNavParam< CheckoutSuccessViewModel.Parameter>());
        })
        {
        }

        public override void OnCreate(global::Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Subscribed in OnCreate with the fragment as owner, so these navigation handlers
            // belong to the fragment instance rather than to one view.
            ViewModel.NavigateToHomeCommand.SafeSubscribe(_ =>NavigateToHome(), this);
            ViewModel.NavigateToOrders.SafeSubscribe(NavigateToOrders, this);
        }

        public override void OnViewCreated(global::Android.Views.View view, global::Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // The bottom navigation belongs to the hosting activity's layout, not this fragment's
            // view. It stays null when there is no activity or no such view.
            _bottomNavigation = Activity?.FindViewById<BottomNavigationView>(Resource.Id.bottomNavigation);

            var messageTextView = view.FindViewById<TextView>(Resource.Id.message)!;
            var hintTextView = view.FindViewById<TextView>(Resource.Id.hint)!;
            var continueButton = view.FindViewById<Button>(Resource.Id.button)!;
            var trackButton = view.FindViewById<Button>(Resource.Id.trackButton)!;
            var receiptRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.receiptRecyclerView)!;
            var adapter = new ObservableRecyclerAdapter<CheckoutItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.CheckoutReceiptContent,
                DataSource = ViewModel.Items,
                BindViewHolderDelegate = OnBindItem
            };
            receiptRecyclerView.SetAdapter(adapter);

            // These texts are copied once when the view is created, so later changes to the view
            // model properties do not show here.
            messageTextView.Text = ViewModel.MessageText;
            hintTextView.Text = ViewModel.HintText;
            continueButton.Text = ViewModel.ActionButtonText;
            trackButton.Text = ViewModel.TrackButtonText;
            // Only click events are bound here, and the binding is released when the view
            // lifecycle reaches OnDestroy.
            new EBind.EBinding
            {
                { continueButton, nameof(continueButton.Click), ViewModel.OnContinueClick },
                { trackButton, nameof(trackButton.Click), ViewModel.OnTrackClick }
            }
            .AutoDispose(ViewLifecycleOwner, Lifecycle.Event.OnDestroy);
        }

        /// <summary>
        /// Each receipt row colours its status frame and status text from IsPayed: success colours
        /// for paid items and warning colours otherwise.
        /// </summary>
        private void OnBindItem(CachingViewHolder viewHolder, CheckoutItemViewModel item, int position, System.Reactive.Disposables.CompositeDisposable disposable)
        {
            var name = viewHolder.FindCachedView<TextView>(Resource.Id.name)!;
            var status = viewHolder.FindCachedView<TextView>(Resource.Id.status)!;
            var deliveryTypeAndTime = viewHolder.FindCachedView<TextView>(Resource.Id.time)!;
            var priceTextView = viewHolder.FindCachedView<TextView>(Resource.Id.price)!;
            var shopTextView = viewHolder.FindCachedView<TextView>(Resource.Id.storeAddress)!;
            var statusFrame = viewHolder.FindCachedView<FrameLayout>(Resource.Id.liContainerS)!;
            var receivingMethodImg = viewHolder.FindCachedView<ImageView>(Resource.Id.liIcon)!;

            name.Text = item.Name;
            status.Text = item.Status;
            deliveryTypeAndTime.Text = item.DeliveryTypeAndTime;
            priceTextView.Text = item.Price;
            shopTextView.Text = item.ShopName;

            statusFrame.SetBackgroundResource(item.IsPayed.BoolToInts(Resource.Color.colorSuccessBackground, Resource.Color.colorWarningBackground));
            receivingMethodImg.SetImageResource(ReceiveMethodConverter.FromReceiveMethodToIcon(item.ReceivingMethod));

            var colorId = item.IsPayed ? Resource.Color.colorSuccess : Resource.Color.colorWarning;
            // Context is forced non-null, so rows must only be bound while the fragment is
            // attached.
            var resColor = ContextCompat.GetColor(this.Context!,colorId);
            status.SetTextColor(ColorStateList.ValueOf(new Color(resColor)));

            statusFrame.SetRoundedCorners((float)10);

        }

        void NavigateToHome()
        {
            // FragmentManager.PopBackStack only queues a pop, so BackStackEntryCount does not drop
            // during the loop. With 3 entries, 3 pops are queued, emptying the stack.
            for (int i = 0; i < ParentFragmentManager.BackStackEntryCount; ++i)
            {
                ParentFragmentManager.PopBackStack();
            }
            // The tab switch is skipped when the bottom navigation was not found in OnViewCreated.
            if (_bottomNavigation != null)
            {

                _bottomNavigation!.SelectedItemId = Resource.Id.show_home_page;
            }
        }

        private void NavigateToOrders(System.Reactive.Unit obj)
        {
            // Hiding rather than replacing keeps this fragment alive under the orders screen. The
            // back stack entry lets Back undo the transaction and show this screen again.
            ParentFragmentManager.BeginTransaction()
                .Hide(this)
                .Add<OrdersFragment>(this)
                .AddToBackStack(null)
                .Commit();
        }
    }
}
