/*
 * Shows the personal data form. Placeholders and button titles are set once; the field texts, the
 * save button's enabled state and the progress indicator are bound to the view model, and save and
 * sign-out clicks go to it. Changing the phone runs through a command that opens the code-entry
 * sheet as a child fragment. When that sheet reports back through IFragmentResultReceiver, the
 * view model is told it closed.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AsyncAwaitBestPractices;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.Profile;
using EBind;
using Google.Android.Material.TextField;

namespace Lanmerio.Android.Profile
{
    /// <summary>
    /// The user's personal data: name, e-mail and birthday fields bound both ways to the view
    /// model, the phone (a new one confirmed with the SMS code in EnterPinToUpdatePhoneFragment),
    /// a save button and a sign-out button.
    /// </summary>
    internal class UserDataFragment : BaseToolbarFragment<UserDataViewModel>, IFragmentResultReceiver<bool>
    {
        public UserDataFragment(Func<AndroidX.Fragment.App.Fragment, UserDataViewModel> newViewModel) : base(newViewModel)
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_user_data;

        protected override bool HasNavigationButton() => true;

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Subscribed for the fragment's life rather than the view's, since OnCreate runs once
            // per instance.
            ViewModel.OpenEnterPinToUpdatePhoneCommand.SafeSubscribe(OpenEnterPinToUpdatePhone, this);
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var firstNameLayout = view.FindViewById<TextInputLayout>(Resource.Id.firstNameLayout)!;
            var firstName = view.FindViewById<EditText>(Resource.Id.firstName)!;
            var lastNameLayout = view.FindViewById<TextInputLayout>(Resource.Id.lastNameLayout)!;
            var lastName = view.FindViewById<EditText>(Resource.Id.lastName)!;
            var emailLayout = view.FindViewById<TextInputLayout>(Resource.Id.emailLayout)!;
            var email = view.FindViewById<EditText>(Resource.Id.email)!;
            var birthdayLayout = view.FindViewById<TextInputLayout>(Resource.Id.birthdayLayout)!;
            var birthday = view.FindViewById<EditText>(Resource.Id.birthday)!;
            var phoneLayout = view.FindViewById<TextInputLayout>(Resource.Id.phoneLayout)!;
            var phone = view.FindViewById<EditText>(Resource.Id.phone)!;
            var saveButton = view.FindViewById<Button>(Resource.Id.saveButton)!;
            var logoutButton = view.FindViewById<Button>(Resource.Id.logoutButton)!;
            var progress = view.FindViewById(Resource.Id.progress)!;

            ToolbarTitle = ViewModel.Title;
            firstNameLayout.Hint = ViewModel.FirstNamePlaceholder;
            lastNameLayout.Hint = ViewModel.LastNamePlaceholder;
            emailLayout.Hint = ViewModel.EmailPlaceholder;
            birthdayLayout.Hint = ViewModel.BirthdayPlaceholder;
            phoneLayout.Hint = ViewModel.PhonePlaceholder;
            saveButton.Text = ViewModel.SaveButtonTitle;
            logoutButton.Text = ViewModel.LogoutButtonTitle;

            new EBinding
            {
                () => firstName.Text == ViewModel.FirstName,
                () => lastName.Text == ViewModel.LastName,
                () => email.Text == ViewModel.Email,
                () => birthday.Text == ViewModel.Birthday,
                () => phone.Text == ViewModel.Phone,
                () => saveButton.Enabled == ViewModel.IsSaveEnabled,
                () => progress.Visibility == (ViewModel.State == VisualState.InProgress).ToVisibility(),
                { saveButton, nameof(saveButton.Click), () => ViewModel.OnSaveClick().SafeFireAndForget() },
                { logoutButton, nameof(logoutButton.Click), ViewModel.OnLogoutClick }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        /// <summary>
        /// This explicit implementation is reached only through the interface. Neither requestCode
        /// nor phoneChanged is read, so every close of the sheet, whether the phone changed or not,
        /// ends in OnPhoneUpdateClosed.
        /// </summary>
        void IFragmentResultReceiver<bool>.OnResult(int requestCode, bool phoneChanged) => ViewModel.OnPhoneUpdateClosed();

        private void OpenEnterPinToUpdatePhone(EnterPinToUpdatePhoneViewModel.Parameter parameter)
        {
            // Instantiated through the child manager's FragmentFactory rather than with new, so
            // the factory can supply the sheet's constructor arguments.
            var sheet = ChildFragmentManager.FragmentFactory.Instantiate<EnterPinToUpdatePhoneFragment>();
            // The parameter goes into Arguments as a navigation bundle, where the sheet's view
            // model factory can read it back.
            sheet.Arguments = parameter.ToNavBundle();
            // Shown on ChildFragmentManager so the sheet belongs to this fragment; the type name
            // serves as its tag.
            sheet.Show(ChildFragmentManager, nameof(EnterPinToUpdatePhoneFragment));
        }
    }
}
