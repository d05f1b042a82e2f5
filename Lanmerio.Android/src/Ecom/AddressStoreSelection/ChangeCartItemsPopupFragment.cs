/*
 * Shows a bottom sheet that asks the user to confirm a store change that may alter the cart. The
 * texts are set once from the view model. Confirm starts the view model's asynchronous work and
 * stays disabled while InProgress is true. The sheet is dismissed by either CloseCommand or
 * ChangedCommand, so it closes both on cancel and once the change has gone through.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AsyncAwaitBestPractices;
using EBind;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.AddressStoreSelection.ViewModels;

namespace Lanmerio.Android.Ecom.AddressStoreSelection
{
    /// <summary>
    /// Asks before the store changes, since the cart's products and prices may change with it.
    /// </summary>
    internal class ChangeCartItemsPopupFragment : BaseBottomSheetDialogFragment<ChangeCartItemsPopupViewModel>
    {
        public ChangeCartItemsPopupFragment(Func<ChangeCartItemsPopupViewModel.Parameter, ChangeCartItemsPopupViewModel> newViewModel)
            : base(f => newViewModel(f.RequireNavParam<ChangeCartItemsPopupViewModel.Parameter>()))
        {
        }

        public override int Theme => Resource.Style.LocalBottomSheetDialogThemeOverlay;

        protected override int LayoutId => Resource.Layout.fragment_change_cart_items_popup;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ViewModel.CloseCommand.SafeSubscribe(_ => Dismiss(), this);
            // Both commands end in the same dismissal, so the sheet closes whether the change was
            // cancelled or made.
            ViewModel.ChangedCommand.SafeSubscribe(_ => Dismiss(), this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var titleTextView = view.RequireView<TextView>(Resource.Id.changeCartItemsTitleTextView);
            var messageTextView = view.RequireView<TextView>(Resource.Id.changeCartItemsMessageTextView);
            var confirmButton = view.RequireView<Button>(Resource.Id.changeCartItemsConfirmButton);
            var cancelButton = view.RequireView<Button>(Resource.Id.changeCartItemsCancelButton);
            var progress = view.RequireView<View>(Resource.Id.changeCartItemsProgress);

            titleTextView.Text = ViewModel.Title;
            messageTextView.Text = ViewModel.Message;
            confirmButton.Text = ViewModel.ConfirmButtonText;
            cancelButton.Text = ViewModel.CancelButtonText;

            // Disabling confirm while InProgress is true keeps a second tap from starting
            // OnConfirmClick again before the first one ends. The confirm task is not awaited, and
            // SafeFireAndForget keeps an exception from it out of the click handler.
            new EBinding
            {
                () => progress.Visibility == ViewModel.InProgress.ToVisibility(),
                () => confirmButton.Enabled == !ViewModel.InProgress,
                { confirmButton, nameof(confirmButton.Click), () => ViewModel.OnConfirmClick().SafeFireAndForget() },
                { cancelButton, nameof(cancelButton.Click), ViewModel.OnCancelClick },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }
    }
}
