/*
 * Shows an error built from the navigation parameter. The view fills its texts and visibility once
 * from the view model and routes each button click to a view model command. Its bindings and
 * subscriptions end with the view lifecycle.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using EBind;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;

namespace Lanmerio.Android.Base
{
    /// <summary>
    /// Full-screen error: the texts and buttons come from the view model; next and close dismiss it,
    /// and next then runs the caller's follow-up.
    /// </summary>
    internal class ErrorFullscreenDialogFragment : BaseDialogFragment<ErrorFullscreenViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_error_fullscreen;

        /// <summary>
        /// The base calls this with the fragment itself, so the parameter is read from the
        /// fragment's navigation arguments before the view model exists.
        /// </summary>
        public ErrorFullscreenDialogFragment(
            Func<ErrorFullscreenViewModel.Parameter, ErrorFullscreenViewModel> newViewModel)
            : base(thisFragment => newViewModel(thisFragment.NavParam<ErrorFullscreenViewModel.Parameter>()))
        {
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            view.FindViewById<TextView>(Resource.Id.error_fullscreen_title_text_view).Text = ViewModel.Title;
            view.FindViewById<TextView>(Resource.Id.error_fullscreen_message_text_view).Text = ViewModel.Message;
            var nextButton = view.FindViewById<Button>(Resource.Id.error_fullscreen_next_button);
            var closeButton = view.FindViewById<ImageView>(Resource.Id.error_fullscreen_close_button);
            var qrCodeButton = view.FindViewById<Button>(Resource.Id.error_fullscreen_qr_code_button);
            nextButton.Text = ViewModel.ButtonText;
            closeButton.Visibility = ViewModel.IsCloseButtonVisible.BoolToVisible();
            qrCodeButton.Text = ViewModel.QRCodeButtonText;
            qrCodeButton.Visibility = ViewModel.IsQRCodeButtonVisible.BoolToVisible();

            // Each click triggers its command. The QR code command has no subscriber in this
            // fragment, so only the view model reacts to it.
            new EBinding
            {
                { nextButton, nameof(nextButton.Click), ViewModel.OnNextCommand.Trigger },
                { closeButton, nameof(closeButton.Click), ViewModel.OnCloseCommand.Trigger },
                { qrCodeButton, nameof(qrCodeButton.Click), ViewModel.OnQRCodeCommand.Trigger }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // The dialog is dismissed before the follow-up runs. If the parameter or its OnNext is
            // missing, only the dismissal happens.
            ViewModel.OnNextCommand.SafeSubscribe(_ =>
            {
                Dismiss();
                this.NavParam<ErrorFullscreenViewModel.Parameter>()?.OnNext?.Invoke();
            }, ViewLifecycleOwner);
            ViewModel.OnCloseCommand.SafeSubscribe(_ => Dismiss(), ViewLifecycleOwner);
        }
    }
}
