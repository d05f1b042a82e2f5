/*
 * A full-screen dialog telling the user the account is blocked. The title, description, contact
 * line, phone number, "free" note and button caption are copied from the view model once. The
 * button only dismisses the dialog; it does not call the view model.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using EBind;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Base;

namespace Lanmerio.Android.Base
{
    /// <summary>
    /// Full-screen notice that the account is blocked, with the hotline phone; the button closes it.
    /// </summary>
    internal class BlockedAccountFragment : BaseDialogFragment<BlockedAccountViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_blocked_account;

        /// <summary>
        /// This view model takes no navigation parameter, so the fragment argument passed to the
        /// base factory is ignored.
        /// </summary>
        public BlockedAccountFragment(Func<BlockedAccountViewModel> newViewModel)
            : base(_ => newViewModel())
        {
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Plain assignments, not bindings: the texts are set once each time the view is
            // created.
            view.FindViewById<TextView>(Resource.Id.blocked_account_title_text_view).Text = ViewModel.Title;
            view.FindViewById<TextView>(Resource.Id.blocked_account_description_text_view).Text = ViewModel.DescriptionString;
            view.FindViewById<TextView>(Resource.Id.blocked_account_contact_text_view).Text = ViewModel.ContactWithUsString;
            view.FindViewById<TextView>(Resource.Id.blocked_account_phone_text_view).Text = ViewModel.PhoneString;
            view.FindViewById<TextView>(Resource.Id.blocked_account_free_text_view).Text = ViewModel.FreeString;
            var goHomeButton = view.FindViewById<Button>(Resource.Id.blocked_account_go_home_button);
            goHomeButton.Text = ViewModel.GoHomeButtonTitle;

            // Dismiss is bound directly to the click, so closing involves no view-model command.
            new EBinding
            {
                { goHomeButton, nameof(goHomeButton.Click), Dismiss }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }
    }
}
