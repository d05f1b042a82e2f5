/*
 * Shows a personal data warning before loyalty sign-up. The description is HTML with tappable
 * links. Continue goes through the view model to GoToPersonalProfileCommand, which opens
 * LoyaltyAuthContainerFragment with the sign-up parameter.
 */
using System;
using AndroidX.Core.Text;
using Android.Text;
using Android.Text.Method;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.LoyaltyProgram.ViewModels.Triggers;
using EBind;
using Google.Android.Material.Button;
using Lanmerio.Common.PersonalCabinet.Authorization;

namespace Lanmerio.Android.LoyaltyProgram;

internal class PersonalProfileCheckFragment : BaseFragment<PersonalProfileCheckViewModel>
{
    public PersonalProfileCheckFragment(Func<AndroidX.Fragment.App.Fragment, PersonalProfileCheckViewModel> newViewModel) : base(newViewModel)
    {

    }

    protected override int LayoutId => Resource.Layout.LoyaltyPersonalProfileCheckFragment;

    public override void OnCreate(global::Android.OS.Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);

        // The command delivers a SignUpViewModel.Parameter, which becomes the arguments of the
        // next screen.
        ViewModel.GoToPersonalProfileCommand.SafeSubscribe(OpenSignupContainer, this);
    }

    public override void OnViewCreated(global::Android.Views.View view, global::Android.OS.Bundle savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        var welcomeTextViewWithTitle = view.FindViewById<TextView>(
            Resource.Id.welcomeTextViewWithTitle);
        var welcomeDescriptionText = view.FindViewById<TextView>(
            Resource.Id.welcomeTextViewWithDescription);
        var continueButton = view.FindViewById<MaterialButton>(Resource.Id.continueButton);

        welcomeTextViewWithTitle.Text = ViewModel.Name;
        // Legacy HTML mode parses the warning text, and LinkMovementMethod on the next line makes
        // its links respond to taps.
        welcomeDescriptionText.TextFormatted = HtmlCompat.FromHtml(ViewModel.PersonalDataWarningString, HtmlCompat.FromHtmlModeLegacy);
        welcomeDescriptionText.MovementMethod = LinkMovementMethod.Instance;
        continueButton.Text = ViewModel.ContinueButtonTitle;

        var binding = new EBinding();
        binding.Add(continueButton, nameof(continueButton.Click), ViewModel.GoToPersonalProfile);

        binding.AutoDisposeOnDestroy(ViewLifecycleOwner);
    }

    private void OpenSignupContainer(SignUpViewModel.Parameter parameter)
    {
        // The parameter bundle becomes the container's Arguments, which the container passes on to
        // SignUpFragment on its first creation. The back stack entry lets Back return to this
        // screen.
        Activity.SupportFragmentManager.BeginTransaction()
            .Replace<LoyaltyAuthContainerFragment>(this, parameter.ToNavBundle())
            .AddToBackStack(null)
            .Commit();
    }
}
