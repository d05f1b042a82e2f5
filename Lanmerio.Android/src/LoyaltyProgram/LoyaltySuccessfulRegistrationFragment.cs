/*
 * Builds the final loyalty sign-up screen. OnCreate subscribes once per fragment to the view
 * model's two commands, and each handler passes the host activity to LoyaltyHelper. OnViewCreated
 * runs for every new view: it fills the welcome HTML and the button titles from the view model,
 * then binds the two button clicks to view model actions. Command subscriptions last as long as
 * the fragment, while the click bindings are released with each view.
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

namespace Lanmerio.Android.LoyaltyProgram;

/// <summary>
/// Final screen after sign-up, leading either to shopping at home or to the profile.
/// </summary>
internal class LoyaltySuccessfulRegistrationFragment : BaseFragment<LoyaltySuccessfulRegistrationViewModel>
{
    public LoyaltySuccessfulRegistrationFragment(Func<AndroidX.Fragment.App.Fragment, LoyaltySuccessfulRegistrationViewModel> newViewModel) : base(newViewModel)
    {

    }

    protected override int LayoutId => Resource.Layout.LoyaltySuccessfulRegistrationFragment;

    /// <summary>
    /// Subscribing here rather than in OnViewCreated keeps one handler per command when the view is
    /// rebuilt.
    /// </summary>
    public override void OnCreate(global::Android.OS.Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);

        // Both actions go through LoyaltyHelper with the host activity, not through fragment
        // navigation.
        ViewModel.StartShopingCommand.SafeSubscribe(_ =>
        {
            LoyaltyHelper.GoToHome(Activity);
        }, this);

        ViewModel.GoToProfileCommand.SafeSubscribe(_ =>
        {
            LoyaltyHelper.GoToProfile(Activity);
        }, this);
    }

    public override void OnViewCreated(global::Android.Views.View view, global::Android.OS.Bundle savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        // These lookups are unchecked, so each id must exist in this layout; the assignments below
        // dereference the results directly.
        var welcomeDescriptionText = view.FindViewById<TextView>(Resource.Id.welcomeDescriptionText);
        var continueButton = view.FindViewById<MaterialButton>(Resource.Id.continueButton);
        var goToProfileButton = view.FindViewById<TextView>(Resource.Id.goToProfileButton);

        // HTML with links made tappable on the next line.
        welcomeDescriptionText.TextFormatted = HtmlCompat.FromHtml(ViewModel.RegistrationSuccessfulString, HtmlCompat.FromHtmlModeLegacy);
        welcomeDescriptionText.MovementMethod = LinkMovementMethod.Instance;
        continueButton.Text = ViewModel.StartShopingButtonTitle;
        goToProfileButton.Text = ViewModel.GoToProfileButtonTitle;

        var binding = new EBinding();
        binding.Add(continueButton, nameof(continueButton.Click), ViewModel.StartShoping);
        binding.Add(goToProfileButton, nameof(goToProfileButton.Click), ViewModel.GoToProfile);

        // Tied to ViewLifecycleOwner, so view teardown releases the click bindings but leaves the
        // command subscriptions made in OnCreate.
        binding.AutoDisposeOnDestroy(ViewLifecycleOwner);
    }
}
