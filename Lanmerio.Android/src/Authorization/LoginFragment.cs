/*
 * Login by e-mail and password. Hints and captions are copied from the view model once; the two
 * inputs and the login button's enabled state are bound. A link leads back to the phone sign-in,
 * which is opened with NavigateTo when the view model raises OpenPhoneLoginCommand.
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
    /// Login with an e-mail and password; the phone link goes back to the phone sign-in.
    /// </summary>
    internal class LoginFragment : BaseFragment<LoginViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_login;

        /// <summary>
        /// The parameter is read with NavParam rather than RequireNavParam.
        /// </summary>
        public LoginFragment(Func<LoginViewModel.Parameter, LoginViewModel> newViewModel)
            : base(thisFragment => newViewModel(thisFragment.NavParam<LoginViewModel.Parameter>()))
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // This goes forward with NavigateTo; unlike the error screens, it does not clear the
            // back stack first.
            ViewModel.OpenPhoneLoginCommand.SafeSubscribe(p => NavigateTo<AuthOrRegisterFragment, AuthOrRegisterViewModel.Parameter>(p), this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var emailInput = view.FindViewById<EditText>(Resource.Id.login_email_input);
            var passwordInput = view.FindViewById<EditText>(Resource.Id.login_password_input);
            var loginButton = view.FindViewById<MaterialButton>(Resource.Id.login_button);
            var loginByPhone = view.FindViewById<TextView>(Resource.Id.login_by_phone);

            // Sets the title only on a parent that implements IToolbarContainer.
            if (ParentFragment is IToolbarContainer parent)
                parent.Title = ViewModel.Title;

            emailInput.Hint = ViewModel.EmailPlaceholder;
            passwordInput.Hint = ViewModel.PasswordPlaceholder;
            loginButton.Text = ViewModel.LoginButtonTitle;
            loginByPhone.Text = ViewModel.LoginByPhoneTitle;

            // The login button needs both IsLoginEnabled and State == Default. In any other
            // VisualState it stays disabled even when the fields are filled in.
            new EBind.EBinding
            {
                () => emailInput.Text == ViewModel.EmailText,
                () => passwordInput.Text == ViewModel.PasswordText,
                () => loginButton.Enabled == (ViewModel.IsLoginEnabled && ViewModel.State == LoginViewModel.VisualState.Default),
                { loginButton, nameof(loginButton.Click), ViewModel.Login },
                { loginByPhone, nameof(loginByPhone.Click), ViewModel.OnLoginByPhoneClicked },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }
    }
}
