/*
 * Shows a phone, email and password form inside a parent fragment that implements
 * IToolbarContainer, and wires it to an AttachToEmailViewModel. OnCreate subscribes, once per
 * fragment instance, to two view-model commands; each replaces this screen with a loyalty-card
 * screen. OnViewCreated first copies fixed texts and hints from the view model. It then builds one
 * EBinding for state-driven visibility, the three inputs, button enabled state and click handlers.
 * That binding lives only as long as the current view, while the command subscriptions are tied to
 * the fragment itself.
 */
using System;
using Android.OS;
using Android.Views;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.PersonalCabinet.Authorization;

namespace Lanmerio.Android.Authorization
{
    // Данные:
    // - Телефон
    // - Почта
    // - Пароль
    // 
    // Кнопки:
    // - Войти и сообщите о покупках
    // - Войти без почты
    class AttachToEmailFragment : BaseFragment<AttachToEmailViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_attach_to_email;

        /// <summary>
        /// The factory is passed unchanged to BaseFragment and receives a fragment instance.
        /// </summary>
        public AttachToEmailFragment(Func<AndroidX.Fragment.App.Fragment, AttachToEmailViewModel> newViewModel) :
            base(newViewModel)
        { }
        
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            
            // Subscribing here rather than in OnViewCreated keeps one subscription per fragment
            // even when its view is destroyed and recreated on the back stack.
            ViewModel.OpenCardRolloutCommand.SafeSubscribe(OpenCardRollout, this);
            ViewModel.OpenCardBlockedCommand.SafeSubscribe(OpenCardBlocked, this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var progressBar = view.FindViewById(Resource.Id.progress_bar);
            var formLayout = view.FindViewById(Resource.Id.form_layout);
            // RequireParentFragment throws when there is no parent, and the cast throws when the
            // parent does not implement IToolbarContainer.
            var host = (IToolbarContainer)RequireParentFragment();
            var toolbar = host.Toolbar;
            // The host's toolbar is keyed to Normal together with the form, so this
            // screen also drives a view it does not own.
            var visibilitySwitch = new VisibilitySwitch.VisibilitySwitch<Lanmerio.Common.Common.VisualState>(default)
            {
                { Lanmerio.Common.Common.VisualState.Loading, progressBar },
                { Lanmerio.Common.Common.VisualState.Normal, toolbar },
                { Lanmerio.Common.Common.VisualState.Normal, formLayout },
            };
            
            var snack = view.FindViewById<Lanmerio.Android.Controls.SnackView>(Resource.Id.snack);
            var phoneLayout = view.FindViewById<Google.Android.Material.TextField.TextInputLayout>(Resource.Id.phone_layout);
            var phoneInput = view.FindViewById<Google.Android.Material.TextField.TextInputEditText>(Resource.Id.phone_input);
            var emailLayout = view.FindViewById<Google.Android.Material.TextField.TextInputLayout>(Resource.Id.email_layout);
            var emailInput = view.FindViewById<Google.Android.Material.TextField.TextInputEditText>(Resource.Id.email_input);
            var passwordLayout = view.FindViewById<Google.Android.Material.TextField.TextInputLayout>(Resource.Id.password_layout);
            var passwordInput = view.FindViewById<Google.Android.Material.TextField.TextInputEditText>(Resource.Id.password_input);
            var loginButton = view.FindViewById<Google.Android.Material.Button.MaterialButton>(Resource.Id.enter_button);
            var enterWithoutEmail = view.FindViewById<Google.Android.Material.Button.MaterialButton>(Resource.Id.enter_without_email);
            var resetPasswordButton = view.FindViewById<AndroidX.AppCompat.Widget.AppCompatButton>(Resource.Id.reset_password_button);
            
            // These values are assigned once per view, not bound, so later changes to them in the
            // view model show only after the view is recreated.
            host.Title = ViewModel.Title;
            snack.Text = ViewModel.Hint;
            // Attaches the view model's phone mask to the phone input; the third argument is left
            // null.
            InputMask.MaskedTextChangedListener.Companion.InstallOn(phoneInput, ViewModel.PhoneMask, null);
            phoneLayout.Hint = ViewModel.PhonePlaceholder;
            emailLayout.Hint = ViewModel.EmailPlaceholder;
            passwordLayout.Hint = ViewModel.PasswordPlaceholder;
            loginButton.Text = ViewModel.LoginButtonTitle;
            enterWithoutEmail.Text = ViewModel.LoginWithoutEmailButtonTitle;
            resetPasswordButton.Text = ViewModel.ResetPasswordButtonText;

            // All bindings share one EBinding, and AutoDisposeOnDestroy ties its disposal to the
            // view lifecycle, so each recreated view gets fresh bindings.
            var binding = new EBind.EBinding();
            // The switch starts from the default state; Loading shows the progress bar, Normal
            // shows the toolbar and form, and other states have no views listed here.
            binding.Add(() => visibilitySwitch.SwitchState(ViewModel.State));
            binding.Add(() => phoneInput.Text == ViewModel.PhoneText);
            binding.Add(() => emailInput.Text == ViewModel.EmailText);
            binding.Add(() => passwordInput.Text == ViewModel.PasswordText);
            binding.Add(() => loginButton.Enabled == ViewModel.IsLoginButtonEnabled);
            // The reset button goes through SetButtonState because its style and background must
            // change with its enabled flag; the login button only toggles Enabled.
            binding.Add(() => SetButtonState(resetPasswordButton, ViewModel.IsResetPasswordButtonEnabled));
            binding.Add(loginButton, nameof(View.Click), ViewModel.LoginAsync);
            binding.Add(enterWithoutEmail, nameof(View.Click), ViewModel.LoginWithoutEmailAsync);
            binding.Add(resetPasswordButton, nameof(View.Click), ViewModel.OnRecoverPasswordClick);
            binding.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        /// <summary>
        /// Pops every entry of the parent back stack (null name with the inclusive flag), then
        /// swaps this fragment for the card-options screen with the parameter as its arguments;
        /// CommitAllowingStateLoss lets this run after state has been saved, at the cost of losing
        /// the change if state is restored.
        /// </summary>
        void OpenCardRollout(SignUpViewModel.Parameter parameter)
        {
            ParentFragmentManager.PopBackStack(null, AndroidX.Fragment.App.FragmentManager.PopBackStackInclusive);
            ParentFragmentManager
                .BeginTransaction()
                .Replace<LoyaltyProgram.LoyaltyRolloutCardOptionsFragment>(this, parameter.ToNavBundle())
                .CommitAllowingStateLoss();
        }

        /// <summary>
        /// Same pattern as OpenCardRollout, but the blocked-card screen gets no arguments and the
        /// Unit value is ignored.
        /// </summary>
        void OpenCardBlocked(System.Reactive.Unit unit)
        {
            ParentFragmentManager.PopBackStack(null, AndroidX.Fragment.App.FragmentManager.PopBackStackInclusive);
            ParentFragmentManager.BeginTransaction()
                .Replace<LoyaltyProgram.LoyaltyCardBlockedFragment>(this, null)
                .CommitAllowingStateLoss();
        }

        /// <summary>
        /// Enabled uses the Button_Primary text style with the green background; disabled uses
        /// Button_Disabled with the disabled background, so all three properties always change
        /// together.
        /// </summary>
        void SetButtonState(global::Android.Widget.Button button, bool enabled)
        {
            button.Enabled = enabled;
            AndroidX.Core.Widget.TextViewCompat.SetTextAppearance(button, enabled ? Resource.Style.Button_Primary : Resource.Style.Button_Disabled);
            button.SetBackgroundResource(enabled ? Resource.Drawable.button_green_background : Resource.Drawable.button_disabled_background);
        }
    }
}
