/*
 * Shows a bottom sheet whose title, message and button text come from its view model. Pressing the
 * button runs the caller-supplied NavigateToOrders callback, then closes the sheet.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Lanmerio.Android.Base;
using Lanmerio.Android.Profile.Orders;
using Lanmerio.Common.Drive;
using FragmentTransaction = AndroidX.Fragment.App.FragmentTransaction;
using EBind;

namespace Lanmerio.Android.Drive
{
    class AlreadyBringingPopupFragment : BaseBottomSheetDialogFragment<AlreadyBringingPopupViewModel>
    {
        public AlreadyBringingPopupFragment(Func<Fragment, AlreadyBringingPopupViewModel> newViewModel)
            : base(newViewModel)
        {
        }

        protected override int LayoutId => Resource.Layout.AlreadyBringingPopup;

        public override int Theme => Resource.Style.LocalBottomSheetDialogThemeOverlay;

        /// <summary>
        /// Set by whoever shows the sheet. If it is left null, the button only dismisses the sheet.
        /// </summary>
        public Action NavigateToOrders;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var tvTitle        = view.FindViewById<TextView>(Resource.Id.tvTitle);
            var tvDescription  = view.FindViewById<TextView>(Resource.Id.tvDescription);
            var tvButton       = view.FindViewById<TextView>(Resource.Id.tvButton);
            
            tvTitle.Text       = ViewModel.Title;
            tvDescription.Text = ViewModel.Message;
            tvButton.Text      = ViewModel.ButtonText;

            var binding = new EBinding();
            // The callback runs before Dismiss, so the caller can start navigation while this
            // sheet is still attached.
            binding.Add(tvButton, nameof(tvButton.Click), () =>
            {
                NavigateToOrders?.Invoke();
                Dismiss();
            });
            // The click binding is disposed with the view lifecycle, so a recreated view gets a
            // fresh binding and no stale handler.
            binding.AutoDispose(ViewLifecycleOwner);

            var stackCount = ParentFragmentManager.BackStackEntryCount;
        }

        private void OpenOrders()
        {
            ParentFragmentManager
                .BeginTransaction()
                .Hide(this)
                .Add<OrdersFragment>(this)
                .AddToBackStack(null)
                .Commit();
        }
    }
}
