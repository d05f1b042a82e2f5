/*
 * Shown when the entered phone number has no account. The title, message and two button captions
 * are bound to the view model. The register button leads, through OpenSignUpCommand, to the
 * loyalty card options screen, and the another-phone button leads, through
 * OpenAuthOrRegisterCommand, back to the phone sign-in. Both paths first clear the parent's whole
 * back stack and then replace this fragment.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Lanmerio.Android.Base;
using Lanmerio.Android.LoyaltyProgram;
using Lanmerio.Common.PersonalCabinet.Authorization;
using Google.Android.Material.Button;

namespace Lanmerio.Android.Authorization
{
    internal class PhoneNotFoundFragment : BaseFragment<PhoneNotFoundViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_phone_not_found;

        /// <summary>
        /// The view model's parameter must be present in the navigation arguments.
        /// </summary>
        public PhoneNotFoundFragment(Func<PhoneNotFoundViewModel.Parameter, PhoneNotFoundViewModel> newViewModel)
            : base(thisFragment => newViewModel(thisFragment.RequireNavParam<PhoneNotFoundViewModel.Parameter>()))
        {
        }

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Subscribed with the fragment as owner, so these subscriptions outlive any single
            // view.
            ViewModel.OpenAuthOrRegisterCommand.SafeSubscribe(OpenAuthOrRegister, this);
            ViewModel.OpenSignUpCommand.SafeSubscribe(OpenSignUp, this);
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var title = view.FindViewById<TextView>(Resource.Id.phoneNotFound_title);
            var message = view.FindViewById<TextView>(Resource.Id.phoneNotFound_message);
            var firstButton = view.FindViewById<MaterialButton>(Resource.Id.phoneNotFound_firstButton);
            var anotherPhoneButton = view.FindViewById<MaterialButton>(Resource.Id.phoneNotFound_anotherPhoneButton);

            // firstButton is the register button here; its caption and click are wired to the
            // registration members.
            var bindings = new EBind.EBinding
            {
                () => title.Text == ViewModel.Title,
                () => message.Text == ViewModel.Message,
                () => firstButton.Text == ViewModel.RegisterButtonTitle,
                () => anotherPhoneButton.Text == ViewModel.AnotherPhoneButtonTitle,
                { firstButton, nameof(firstButton.Click), ViewModel.OnRegisterClicked },
                { anotherPhoneButton, nameof(anotherPhoneButton.Click), ViewModel.OnAnotherPhoneClicked },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        /// <summary>
        /// Popping with null and PopBackStackInclusive empties the parent's back stack before the
        /// replacement, so Back does not return into this flow.
        /// </summary>
        private void OpenAuthOrRegister(AuthOrRegisterViewModel.Parameter parameter)
        {
            ParentFragmentManager.PopBackStack(null, FragmentManager.PopBackStackInclusive);

            ParentFragmentManager
                .BeginTransaction()
                .Replace<AuthOrRegisterFragment>(this, parameter.ToNavBundle())
                .CommitAllowingStateLoss();
        }

        /// <summary>
        /// The sign-up parameter goes to LoyaltyRolloutCardOptionsFragment, not to
        /// RegisterFragment. As above, the back stack is emptied first, and CommitAllowingStateLoss
        /// lets the transaction run after the state has been saved.
        /// </summary>
        private void OpenSignUp(SignUpViewModel.Parameter parameter)
        {
            ParentFragmentManager.PopBackStack(null, FragmentManager.PopBackStackInclusive);

            ParentFragmentManager
                .BeginTransaction()
                .Replace<LoyaltyRolloutCardOptionsFragment>(this, parameter.ToNavBundle())
                .CommitAllowingStateLoss();
        }
    }
}
