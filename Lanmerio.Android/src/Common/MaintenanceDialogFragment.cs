/*
 * Shows a blocking maintenance dialog. The view model supplies its texts and the QR-code button's
 * visibility once, when the view is created. Button taps are bound to the view model's handlers,
 * and the dialog reacts only to two commands: close dismisses it, and QR code shows the loyalty
 * card on top. All bindings and subscriptions end with the view's lifecycle.
 */
using System;
using System.Reactive.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.LoyaltyProgram;
using Lanmerio.Common.AppConfigError;
using Lanmerio.Common.DependencyInjection;
using Lanmerio.Common.Helpers;

namespace Lanmerio.Android.Common
{
    /// <summary>
    /// Maintenance screen. It cannot be cancelled: it closes only when the view model's re-check
    /// finds no blocking; the loyalty card can be opened from it.
    /// </summary>
    internal class MaintenanceDialogFragment : BaseDialogFragment<MaintenanceViewModel>
    {
        /// <summary>
        /// Without a navigation parameter the view model gets a default Parameter, so the dialog
        /// can open with no arguments.
        /// </summary>
        public MaintenanceDialogFragment(Func<MaintenanceViewModel.Parameter, MaintenanceViewModel> newViewModel)
            : base(f => newViewModel(f.NavParam<MaintenanceViewModel.Parameter>() ?? new MaintenanceViewModel.Parameter()))
        {
        }

        protected override int LayoutId => Resource.Layout.dialog_maintenance;

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // This is set in OnCreate, before the dialog is shown, so neither back nor a tap
            // outside can dismiss it; only the close command does.
            Cancelable = false;
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var title = view.FindViewById<TextView>(Resource.Id.maintenance_tvTitle);
            var message = view.FindViewById<TextView>(Resource.Id.maintenance_tvMessage);
            var actionButton = view.FindViewById<Button>(Resource.Id.maintenance_btnAction);
            var qrCodeButton = view.FindViewById<Button>(Resource.Id.maintenance_btnQRCode);

            title.Text = ViewModel.Title;
            message.Text = ViewModel.Message;
            actionButton.Text = ViewModel.ButtonText;
            qrCodeButton.Text = ViewModel.QRCodeButtonText;
            qrCodeButton.Visibility = ViewModel.IsQRCodeButtonVisible.BoolToVisible();

            // Taps call the view model's handlers. The binding is disposed when the view is
            // destroyed, so a recreated view binds afresh.
            new EBind.EBinding
            {
                { actionButton, nameof(actionButton.Click), ViewModel.OnActionClick },
                { qrCodeButton, nameof(qrCodeButton.Click), ViewModel.OnQRCodeClick }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // Both commands are debounced off the UI thread, so they are observed on the main thread.
            ViewModel.OnCloseCommand.ObserveOn(MainThread.Scheduler).SafeSubscribe(_ => Dismiss(), ViewLifecycleOwner);
            ViewModel.OnQRCodeCommand.ObserveOn(MainThread.Scheduler).SafeSubscribe(_ => ShowLoyaltyCard(), ViewLifecycleOwner);
        }

        private void ShowLoyaltyCard()
        {
            // The factory comes from the container. The card is shown through the child fragment
            // manager, so it belongs to this dialog and goes away with it.
            var fragmentFactory = DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<FragmentFactory>();
            fragmentFactory.Instantiate<LoyaltyCardPdf417PortraitFragment>().Show(ChildFragmentManager, null);
        }
    }
}
