/*
 * A bottom sheet explaining a missing SMS code. Its title, message and button caption are bound to
 * the view model; the button calls OnCloseClicked, and the sheet dismisses itself when the view
 * model then raises CloseCommand.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Common.PersonalCabinet.Authorization;
using Google.Android.Material.Button;

namespace Lanmerio.Android.Authorization
{
    /// <summary>
    /// Explains what to check when the SMS code does not arrive; the button closes the sheet.
    /// </summary>
    internal class DidntReceiveSmsBottomSheet : BaseBottomSheetDialogFragment<DidntReceiveSmsViewModel>
    {
        protected override int LayoutId => Resource.Layout.bottom_sheet_didnt_receive_sms;

        /// <summary>
        /// The parameter must be present in the navigation arguments.
        /// </summary>
        public DidntReceiveSmsBottomSheet(Func<DidntReceiveSmsViewModel.Parameter, DidntReceiveSmsViewModel> newViewModel)
            : base(thisFragment => newViewModel(thisFragment.RequireNavParam<DidntReceiveSmsViewModel.Parameter>()))
        {
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var title = view.FindViewById<TextView>(Resource.Id.didntReceiveSms_title);
            var message = view.FindViewById<TextView>(Resource.Id.didntReceiveSms_message);
            var closeButton = view.FindViewById<MaterialButton>(Resource.Id.didntReceiveSms_closeButton);

            // The bindings are disposed together with the sheet's view.
            var bindings = new EBind.EBinding
            {
                () => title.Text == ViewModel.Title,
                () => message.Text == ViewModel.Message,
                () => closeButton.Text == ViewModel.CloseButtonTitle,
                { closeButton, nameof(closeButton.Click), ViewModel.OnCloseClicked },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // Subscribed with ViewLifecycleOwner, so the subscription ends with the view.
            // DismissAllowingStateLoss still closes the sheet after the activity has saved its
            // state.
            ViewModel.CloseCommand.SafeSubscribe(_ => DismissAllowingStateLoss(), ViewLifecycleOwner);
        }
    }
}
