/*
 * Shows a dialog whose title, message and button text come from VpnViewModel, read once when the
 * view is created. The button triggers CloseCommand, and a subscription to that command dismisses
 * the dialog. Both the binding and the subscription end with the view lifecycle.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Common.Vpn;

namespace Lanmerio.Android.Vpn
{
    /// <summary>
    /// Dialog asking the user to turn off the VPN; its button closes it.
    /// </summary>
    internal class VpnDialogFragment : BaseDialogFragment<VpnViewModel>
    {
        /// <summary>
        /// Reads its parameter with NavParam, not the RequireNavParam the other dialogs use.
        /// </summary>
        public VpnDialogFragment(Func<VpnViewModel.Parameter, VpnViewModel> newViewModel)
            : base(f => newViewModel(f.NavParam<VpnViewModel.Parameter>()))
        {
        }

        protected override int LayoutId => Resource.Layout.dialog_vpn;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var title = view.FindViewById<TextView>(Resource.Id.vpn_tvTitle);
            var message = view.FindViewById<TextView>(Resource.Id.vpn_tvMessage);
            var button = view.FindViewById<Button>(Resource.Id.vpn_btnClose);

            // These are plain assignments, not bindings, so later changes in the view model do not
            // reach the dialog.
            title.Text = ViewModel.Title;
            message.Text = ViewModel.Message;
            button.Text = ViewModel.ButtonText;

            new EBind.EBinding
            {
                { button, nameof(button.Click), ViewModel.CloseCommand.Trigger }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // Any trigger of CloseCommand, from the button or the view model, dismisses the
            // dialog.
            ViewModel.CloseCommand.SafeSubscribe(_ => Dismiss(), ViewLifecycleOwner);
        }
    }
}
