/*
 * Shows the "already registered" screen. Its title, message and two button captions are bound to
 * the view model, and the login and another-phone clicks go to the view-model handlers. When the
 * view model raises OpenAuthOrRegisterCommand, the fragment clears its parent's back stack and
 * puts the phone sign-in screen in its own place.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Lanmerio.Android.Base;
using Lanmerio.Common.PersonalCabinet.Authorization;
using Google.Android.Material.Button;

namespace Lanmerio.Android.Authorization
{
    internal class AlreadyRegisteredFragment : BaseFragment<AlreadyRegisteredViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_already_registered;

        /// <summary>
        /// The view model is built from the navigation parameter, which RequireNavParam demands be
        /// present.
        /// </summary>
        public AlreadyRegisteredFragment(Func<AlreadyRegisteredViewModel.Parameter, AlreadyRegisteredViewModel> newViewModel)
            : base(thisFragment => newViewModel(thisFragment.RequireNavParam<AlreadyRegisteredViewModel.Parameter>()))
        {
        }

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The owner here is the fragment, not ViewLifecycleOwner, so navigation requests are
            // still handled while the view is being rebuilt.
            ViewModel.OpenAuthOrRegisterCommand.SafeSubscribe(OpenAuthOrRegister, this);
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var title = view.FindViewById<TextView>(Resource.Id.alreadyRegistered_title);
            var message = view.FindViewById<TextView>(Resource.Id.alreadyRegistered_message);
            var firstButton = view.FindViewById<MaterialButton>(Resource.Id.alreadyRegistered_firstButton);
            var anotherPhoneButton = view.FindViewById<MaterialButton>(Resource.Id.alreadyRegistered_anotherPhoneButton);

            // AutoDisposeOnDestroy ties these bindings to the view's lifecycle, so each recreated
            // view gets a fresh set and the old one is released.
            var bindings = new EBind.EBinding
            {
                () => title.Text == ViewModel.Title,
                () => message.Text == ViewModel.Message,
                () => firstButton.Text == ViewModel.LoginButtonTitle,
                () => anotherPhoneButton.Text == ViewModel.AnotherPhoneButtonTitle,
                { firstButton, nameof(firstButton.Click), ViewModel.OnLoginClicked },
                { anotherPhoneButton, nameof(anotherPhoneButton.Click), ViewModel.OnAnotherPhoneClicked },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        private void OpenAuthOrRegister(AuthOrRegisterViewModel.Parameter parameter)
        {
            // Passing null with PopBackStackInclusive pops every entry of the parent's back stack,
            // so Back cannot return to screens of the abandoned flow.
            ParentFragmentManager.PopBackStack(null, FragmentManager.PopBackStackInclusive);

            // CommitAllowingStateLoss lets the replacement run even after the activity has saved
            // its state; such a change can be lost if the activity is later restored.
            ParentFragmentManager
                .BeginTransaction()
                .Replace<AuthOrRegisterFragment>(this, parameter.ToNavBundle())
                .CommitAllowingStateLoss();
        }
    }
}
