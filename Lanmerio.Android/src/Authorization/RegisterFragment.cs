/*
 * The sign-up form: names, birth date, gender, e-mail and two consent checkboxes. Inputs and
 * choices are bound to the view model, and the sign-up button is enabled only while the view model
 * allows it in the Default state. Tapping the date opens DateOfBirthSelectionFragment through
 * Show; the chosen DateTime comes back through OnResult as an IFragmentResultReceiver. The view
 * model can also send the user to the e-mail login or restart the phone sign-in, which clears the
 * back stack.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Google.Android.Material.Button;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.PersonalCabinet.Authorization;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using Lanmerio.Common.Profile.DateOfBirthSelection;
using Lanmerio.Android.Profile.DateOfBirthSelection;
using Lanmerio.Common.Profile.EditProfile;

namespace Lanmerio.Android.Authorization
{
    /// <summary>
    /// Sign-up: name, birth date, gender, e-mail and the two required consents.
    /// </summary>
    internal class RegisterFragment : BaseFragment<SignUpViewModel>, IFragmentResultReceiver<DateTime>
    {
        protected override int LayoutId => Resource.Layout.fragment_register;

        /// <summary>
        /// The sign-up parameter must be present in the navigation arguments.
        /// </summary>
        public RegisterFragment(Func<SignUpViewModel.Parameter, SignUpViewModel> newViewModel)
            : base(thisFragment => newViewModel(thisFragment.RequireNavParam<SignUpViewModel.Parameter>()))
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Subscribed in OnCreate with the fragment as owner, so the subscriptions survive view
            // recreation.
            ViewModel.OnLoginByEmailCommand.SafeSubscribe(p => NavigateTo<LoginFragment, LoginViewModel.Parameter>(p), this);
            ViewModel.RestartAuthCommand.SafeSubscribe(OpenAuthOrRegister, this);
            // Show opens the date picker with the view model's parameter; its result comes back
            // through OnResult below.
            ViewModel.OnDateOfBirthChangeCommand.SafeSubscribe(p => Show<DateOfBirthSelectionFragment, DateOfBirthSelectionViewModel.Parameter>(p), this);
        }

        /// <summary>
        /// requestCode is ignored: any DateTime delivered to this fragment is taken as the birth
        /// date.
        /// </summary>
        public void OnResult(int requestCode, DateTime value) => ViewModel.OnDateOfBirthSelected(value);

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var firstNameInput = view.FindViewById<EditText>(Resource.Id.register_first_name_input);
            var lastNameInput = view.FindViewById<EditText>(Resource.Id.register_last_name_input);
            var dateOfBirth = view.FindViewById<TextView>(Resource.Id.register_date_of_birth);
            var male = view.FindViewById<RadioButton>(Resource.Id.register_gender_male);
            var female = view.FindViewById<RadioButton>(Resource.Id.register_gender_female);
            var emailInput = view.FindViewById<EditText>(Resource.Id.register_email_input);
            var loyaltyAgreement = view.FindViewById<CheckBox>(Resource.Id.register_loyalty_agreement);
            var personalDataAgreement = view.FindViewById<CheckBox>(Resource.Id.register_personal_data_agreement);
            var signUpButton = view.FindViewById<MaterialButton>(Resource.Id.register_sign_up_button);

            // The title goes only to a parent that implements IToolbarContainer.
            if (ParentFragment is IToolbarContainer parent)
                parent.Title = ViewModel.Title;

            firstNameInput.Hint = ViewModel.FirstNamePlaceholder;
            lastNameInput.Hint = ViewModel.LastNamePlaceholder;
            dateOfBirth.Hint = ViewModel.DateOfBirthPlaceholder;
            male.Text = ViewModel.MaleGenderTitle;
            female.Text = ViewModel.FemaleGenderTitle;
            emailInput.Hint = ViewModel.EmailPlaceholder;
            // The consent labels use the Text of the policy strings, copied once and not bound.
            loyaltyAgreement.Text = ViewModel.LoyaltyPolicyString.Text;
            personalDataAgreement.Text = ViewModel.PersonalDataProcessingPolicyString.Text;
            signUpButton.Text = ViewModel.SignUpButtonTitle;

            // Gender has no bound value. Each radio's Checked is computed from SelectedGender, and
            // a click sets SelectedGender, so the two radios always mirror one view-model field.
            // Each checkbox click writes its own Checked state into the view model. Sign-up needs
            // both IsSignUpButtonEnabled and State == VisualState.Default: with the form valid but
            // another state, the button stays off.
            new EBind.EBinding
            {
                () => firstNameInput.Text == ViewModel.FirstNameText,
                () => lastNameInput.Text == ViewModel.LastNameText,
                () => emailInput.Text == ViewModel.EmailText,
                () => dateOfBirth.Text == ViewModel.DateOfBirthText,
                () => male.Checked == (ViewModel.SelectedGender == Gender.Male),
                () => female.Checked == (ViewModel.SelectedGender == Gender.Female),
                () => loyaltyAgreement.Checked == ViewModel.IsAgreeWithLoyaltyProgram,
                () => personalDataAgreement.Checked == ViewModel.IsPersonalDataProcessingPolicy,
                () => signUpButton.Enabled == (ViewModel.IsSignUpButtonEnabled && ViewModel.State == VisualState.Default),
                { dateOfBirth, nameof(dateOfBirth.Click), ViewModel.TapOnDate },
                { male, nameof(male.Click), () => ViewModel.SelectedGender = Gender.Male },
                { female, nameof(female.Click), () => ViewModel.SelectedGender = Gender.Female },
                { loyaltyAgreement, nameof(loyaltyAgreement.Click), () => ViewModel.IsAgreeWithLoyaltyProgram = loyaltyAgreement.Checked },
                { personalDataAgreement, nameof(personalDataAgreement.Click), () => ViewModel.IsPersonalDataProcessingPolicy = personalDataAgreement.Checked },
                { signUpButton, nameof(signUpButton.Click), ViewModel.SignUp },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        /// <summary>
        /// Used when the view model raises RestartAuthCommand; the whole parent back stack is
        /// popped before the phone sign-in replaces this screen.
        /// </summary>
        private void OpenAuthOrRegister(AuthOrRegisterViewModel.Parameter parameter)
        {
            ParentFragmentManager.PopBackStack(null, FragmentManager.PopBackStackInclusive);
            // Plain Commit is used here instead of CommitAllowingStateLoss, so this transaction
            // throws if the fragment manager has already saved its state.
            ParentFragmentManager
                .BeginTransaction()
                .Replace<AuthOrRegisterFragment>(this, parameter.ToNavBundle())
                .Commit();
        }
    }
}
