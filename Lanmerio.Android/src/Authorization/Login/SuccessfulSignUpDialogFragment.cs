/*
 * The dialog shown after a successful sign-up. The title, message and button caption are copied
 * from the view model once, and the proceed button calls Proceed. When the view model raises
 * CloseCommand, the dialog closes the sign-in sheet found by ToolbarContainerFragment.Tag in the
 * same fragment manager, then closes itself.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using EBind;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.PersonalCabinet.Authorization;

namespace Lanmerio.Android.Authorization.Login
{
    /// <summary>
    /// The dialog after a sign-up: title, message and a proceed button that closes it and the sign-in sheet.
    /// </summary>
    internal class SuccessfulSignUpDialogFragment : BaseDialogFragment<SuccessfulSignUpViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_successful_sign_up;

        /// <summary>
        /// The parameter is read with NavParam, so this dialog does not demand one in its
        /// arguments.
        /// </summary>
        public SuccessfulSignUpDialogFragment(
            Func<SuccessfulSignUpViewModel.Parameter, SuccessfulSignUpViewModel> newViewModel)
            : base(thisFragment => newViewModel(thisFragment.NavParam<SuccessfulSignUpViewModel.Parameter>()))
        {
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var titleTextView = view.FindViewById<TextView>(Resource.Id.sign_up_successful_title_text_view);
            var messageTextView = view.FindViewById<TextView>(Resource.Id.sign_up_successful_message_text_view);
            var proceedButton = view.FindViewById<Button>(Resource.Id.sign_up_successful_proceed_button);
            // Plain assignments, not bindings: the texts are read from the view model once per
            // view creation.
            titleTextView.Text = ViewModel.Title;
            messageTextView.Text = ViewModel.Message;
            proceedButton.Text = ViewModel.ButtonTitle;

            // Only the click is bound; the binding is disposed with the view.
            new EBinding
            {
                { proceedButton, nameof(proceedButton.Click), ViewModel.Proceed }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // As after a login, the sign-in sheet under this dialog closes with it.
            ViewModel.CloseCommand.SafeSubscribe(_ =>
            {
                (ParentFragmentManager.FindFragmentByTag(ToolbarContainerFragment.Tag) as AndroidX.Fragment.App.DialogFragment)?.Dismiss();
                // If no fragment carries that tag, or it is not a DialogFragment, the
                // null-conditional call skips it and only this dialog closes.
                Dismiss();
            }, ViewLifecycleOwner);
        }
    }
}
