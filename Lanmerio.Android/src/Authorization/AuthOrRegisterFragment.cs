/*
 * The first sign-in screen: a phone field with login and register buttons, plus a link to log in
 * by e-mail. Static captions are copied once when the view is created, while the phone text and
 * the buttons' enabled state are bound. The view-model commands lead forward with NavigateTo, to
 * PIN verification or to the e-mail login, and the subscriptions are made in OnCreate so they
 * follow the fragment's life.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Google.Android.Material.Button;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.PersonalCabinet.Authorization;
using Lanmerio.Common.Profile.EditProfile;

namespace Lanmerio.Android.Authorization
{
    /// <summary>
    /// The start of sign-in: the phone number, then login or sign-up by code, or login by e-mail.
    /// </summary>
    internal class AuthOrRegisterFragment : BaseFragment<AuthOrRegisterViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_auth_or_register;

        /// <summary>
        /// Unlike the follow-up screens, this one reads its parameter with NavParam instead of
        /// RequireNavParam.
        /// </summary>
        public AuthOrRegisterFragment(Func<AuthOrRegisterViewModel.Parameter, AuthOrRegisterViewModel> newViewModel)
            : base(thisFragment => newViewModel(thisFragment.NavParam<AuthOrRegisterViewModel.Parameter>()))
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Each command carries the next screen's parameter, which NavigateTo hands on to that
            // fragment.
            ViewModel.OpenVerifyPinCommand.SafeSubscribe(p => NavigateTo<VerifyPinFragment, VerifyPinViewModel.Parameter>(p), this);
            ViewModel.OpenLoginByEmailCommand.SafeSubscribe(p => NavigateTo<LoginFragment, LoginViewModel.Parameter>(p), this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var phoneInput = view.FindViewById<EditText>(Resource.Id.auth_or_register_phone_input);
            var loginButton = view.FindViewById<MaterialButton>(Resource.Id.auth_or_register_login_button);
            var registerButton = view.FindViewById<MaterialButton>(Resource.Id.auth_or_register_register_button);
            var loginByEmail = view.FindViewById<TextView>(Resource.Id.auth_or_register_login_by_email);

            // The title is shown only when the parent implements IToolbarContainer; in any other
            // host it is not set anywhere.
            if (ParentFragment is IToolbarContainer parent)
                parent.Title = ViewModel.Title;

            // These captions are assigned once, not bound, so later changes to them in the view
            // model do not reach the screen.
            phoneInput.Hint = ViewModel.PhonePlaceholder;
            loginButton.Text = ViewModel.LoginButtonTitle;
            registerButton.Text = ViewModel.RegisterButtonTitle;
            // Whether the register button appears is fixed when the view is built, from
            // IsRegisterVisible.
            registerButton.Visibility = ViewModel.IsRegisterVisible.BoolToVisible();
            loginByEmail.Text = ViewModel.LoginByEmailTitle;

            // Both buttons stay disabled until IsPhoneValid is true. For example, an incomplete
            // number leaves neither login nor register clickable.
            new EBind.EBinding
            {
                () => phoneInput.Text == ViewModel.PhoneText,
                () => loginButton.Enabled == ViewModel.IsPhoneValid,
                () => registerButton.Enabled == ViewModel.IsPhoneValid,
                { loginButton, nameof(loginButton.Click), ViewModel.OnLoginClicked },
                { registerButton, nameof(registerButton.Click), ViewModel.OnRegisterClicked },
                { loginByEmail, nameof(loginByEmail.Click), ViewModel.OnLoginByEmailClicked },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }
    }
}
