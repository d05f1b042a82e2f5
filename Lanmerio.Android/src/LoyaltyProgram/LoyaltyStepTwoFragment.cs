/*
 * Shows the second loyalty onboarding screen. It is laid out like the first, with paged HTML
 * texts, a dot indicator and an underlined privacy link, plus a skip button. Continue goes through
 * the view model to GoToPersonalProfileCheckCommand, which pushes the profile check screen onto
 * the activity back stack. Skip goes straight home without the view model.
 */
using System;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.LoyaltyProgram.ViewModels.Triggers;
using EBind;
using Google.Android.Material.Button;
using Me.Relex.CircleIndicatorLib;
using Lanmerio.Common.InfoPages;
using Android.Graphics;

namespace Lanmerio.Android.LoyaltyProgram;

internal class LoyaltyStepTwoFragment : BaseFragment<LoyaltyStepTwoViewModel>
{
    private LoyaltyPagerAdapter _adapter;

    /// <summary>
    /// Unlike step one, the view model factory receives the fragment itself rather than a
    /// navigation parameter.
    /// </summary>
    public LoyaltyStepTwoFragment(Func<AndroidX.Fragment.App.Fragment, LoyaltyStepTwoViewModel> newViewModel) : base(
        newViewModel)
    {

    }

    protected override int LayoutId => Resource.Layout.LoyaltyStepTwoFragment;

    public override void OnCreate(global::Android.OS.Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);

        ViewModel.GoToPersonalProfileCheckCommand.SafeSubscribe(NavigateToCheckProfilePage, this);
        ViewModel.GoToPrivacyLanmerioPayCommand.SafeSubscribe(OpenInfoPage, this);
    }

    private void NavigateToCheckProfilePage(global::System.Reactive.Unit obj)
    {
        // The screen is added to the back stack so Back returns to this step.
        Activity.SupportFragmentManager.BeginTransaction()
            .Replace<PersonalProfileCheckFragment>(this)
            .AddToBackStack(null)
            .Commit();
    }

    public override void OnViewCreated(global::Android.Views.View view, global::Android.OS.Bundle savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        var welcomeTextViewWithTitle = view.FindViewById<TextView>(
            Resource.Id.welcomeTextViewWithTitle);
        var privacyLanmerioPayTextView = view.FindViewById<TextView>(
            Resource.Id.privacyLanmerioPayTextView);
        var viewPager = view.FindViewById<ViewPager>(
            Resource.Id.loyaltyViewPager);
        var continueButton = view.FindViewById<MaterialButton>(Resource.Id.continueButton);
        var indicator = view.FindViewById<CircleIndicator>(Resource.Id.indicator);
        // In this layout the skip button uses the closeIconView id.
        var skipButton = view.FindViewById<MaterialButton>(Resource.Id.closeIconView);

        viewPager.PageSelected += (o, e) =>
        {
            // Moves the indicator's active dot to the swiped page.
            indicator.AnimatePageSelected(e.Position);
        };

        privacyLanmerioPayTextView.Text = ViewModel.PrivacyLanmerioPayButtonTitle;
        privacyLanmerioPayTextView.PaintFlags |= PaintFlags.UnderlineText;
        welcomeTextViewWithTitle.Text = ViewModel.Name;
        continueButton.Text = ViewModel.ContinueButtonTitle;
        skipButton.Text = ViewModel.SkipButtonTitle;
        // The adapter's Items start empty until the binding below supplies the view model's
        // collection.
        _adapter = new LoyaltyPagerAdapter(Context, indicator);
        viewPager.Adapter = _adapter;

        var binding = new EBinding();
        binding.Add(() => _adapter.Items == ViewModel.ItemsCollection);
        binding.Add(continueButton, nameof(continueButton.Click), ViewModel.ContinueClick);
        // Skip bypasses the view model and leaves the flow directly.
        binding.Add(skipButton, nameof(skipButton.Click), () => LoyaltyHelper.GoToHome(Activity));
        binding.Add(privacyLanmerioPayTextView, nameof(privacyLanmerioPayTextView.Click),
            ViewModel.GoToPrivacyLanmerioPay);

        binding.AutoDisposeOnDestroy(ViewLifecycleOwner);
    }

    private void OpenInfoPage(InfoPageViewModel.Parameter parameter)
    {
        // This is the same bottom-sheet flow as step one: the sheet is created through the
        // activity's fragment factory, given the parameter as arguments and shown without a tag.
        var fragment = Activity.SupportFragmentManager.FragmentFactory.Instantiate<BottomSheetInfoPageFragmentContainer>();
        fragment.Arguments = parameter.ToNavBundle();
        fragment.Show(Activity.SupportFragmentManager, null);
    }
}
