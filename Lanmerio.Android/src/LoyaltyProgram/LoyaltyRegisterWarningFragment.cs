/*
 * Asks a user who is leaving loyalty registration whether to continue or quit. The view model
 * supplies every text, and button clicks go to the view model. Its two commands either pop this
 * screen off the activity back stack or send the user to the home screen.
 */
using System;
using System.Reactive;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.LoyaltyProgram.ViewModels.Triggers;
using EBind;
using Google.Android.Material.Button;

namespace Lanmerio.Android.LoyaltyProgram;

internal class LoyaltyRegisterWarningFragment : BaseFragment<LoyaltyRegisterWarningViewModel>
{
    public LoyaltyRegisterWarningFragment(Func<AndroidX.Fragment.App.Fragment, LoyaltyRegisterWarningViewModel> newViewModel) : base(newViewModel)
    {

    }

    protected override int LayoutId => Resource.Layout.LoyaltyRegisterWarningFragment;

    public override void OnCreate(global::Android.OS.Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);

        // These subscriptions are tied to the fragment, while the click bindings made in
        // OnViewCreated last only as long as the view.
        ViewModel.ContinueRegistrationCommand.SafeSubscribe(Back, this);
        ViewModel.ExitCommand.SafeSubscribe(ExitRegistration, this);
    }

    public override void OnViewCreated(global::Android.Views.View view, global::Android.OS.Bundle savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        var title = view.FindViewById<TextView>(
            Resource.Id.welcomeTextViewWithTitle);
        var description = view.FindViewById<TextView>(
            Resource.Id.welcomeTextViewWithTitleAndDescription);
        var descriptionAdditional = view.FindViewById<TextView>(
            Resource.Id.welcomeTextViewWithDescription);
        var continueButton = view.FindViewById<MaterialButton>(Resource.Id.continueButton);
        var exitButton = view.FindViewById<AppCompatButton>(Resource.Id.exitButton);

        title.Text = ViewModel.Title;
        description.Text = ViewModel.SubTitle;
        descriptionAdditional.Text = ViewModel.Description;
        continueButton.Text = ViewModel.ContinueRegistrationButtonTitle;
        exitButton.Text = ViewModel.ExitButtonTitle;

        var binding = new EBinding();
        // Clicks only call into the view model; the navigation itself runs in Back or
        // ExitRegistration when the matching command fires.
        binding.Add(continueButton, nameof(continueButton.Click), ViewModel.ContinueRegistration);
        binding.Add(exitButton, nameof(exitButton.Click), ViewModel.Exit);

        binding.AutoDisposeOnDestroy(ViewLifecycleOwner);
    }

    private void ExitRegistration(Unit a)
    {
        // This leaves the flow entirely through LoyaltyHelper rather than popping a single step.
        LoyaltyHelper.GoToHome(Activity);
    }

    private void Back(Unit a)
    {
        // Pops the activity's top back-stack entry, which returns to the sign-up flow when this
        // screen was pushed with AddToBackStack.
        Activity.SupportFragmentManager.PopBackStack();
    }
}
