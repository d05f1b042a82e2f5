/*
 * Shows the first loyalty onboarding screen: a welcome title, swipeable HTML text pages with a dot
 * indicator, a continue button and an underlined privacy link. Page texts reach the pager through
 * a binding to the view model's item collection. Continue ends the activity, and the privacy link
 * opens an info page as a bottom sheet.
 */
using System.Linq.Expressions;
using Android.App;
using Android.Content;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.Base;
using Lanmerio.Common.LoyaltyProgram.ViewModels.Triggers;
using EBind;
using Google.Android.Material.Button;
using Me.Relex.CircleIndicatorLib;
using Lanmerio.Common.InfoPages;
using Android.Graphics;
using System;

namespace Lanmerio.Android.LoyaltyProgram;

internal class LoyaltyStepOneFragment : BaseFragment<LoyaltyStepOneViewModel>
{
    private LoyaltyPagerAdapter _adapter;

    /// <summary>
    /// The view model is built from the navigation parameter read from this fragment's arguments,
    /// so the fragment must be created with that parameter in place.
    /// </summary>
    public LoyaltyStepOneFragment(Func<LoyaltyStepOneViewModel.Parameter, LoyaltyStepOneViewModel> newViewModel) : base(
        thisFragment => newViewModel(thisFragment.RequireNavParam<LoyaltyStepOneViewModel.Parameter>()))
    {

    }

    protected override int LayoutId => Resource.Layout.LoyaltyStepOneFragment;

    public override void OnCreate(global::Android.OS.Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);

        ViewModel.ContinueCommand.SafeSubscribe(Continue, this);
        ViewModel.GoToPrivacyLanmerioPayCommand.SafeSubscribe(OpenInfoPage, this);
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

        // Keeps the indicator's selected dot on the page the user swiped to.
        viewPager.PageSelected += (o, e) =>
        {
            indicator.AnimatePageSelected(e.Position);
        };

        privacyLanmerioPayTextView.Text = ViewModel.PrivacyLanmerioPayButtonTitle;
        // OR-ing the flag adds underlining while keeping the view's existing paint flags.
        privacyLanmerioPayTextView.PaintFlags |= PaintFlags.UnderlineText;
        welcomeTextViewWithTitle.Text = ViewModel.WelcomeText;
        continueButton.Text = ViewModel.ContinueButtonTitle;
        // A new adapter is made for each created view, since the pager and indicator belong to
        // that view.
        _adapter = new LoyaltyPagerAdapter(Context, indicator);
        viewPager.Adapter = _adapter;

        var binding = new EBinding();
        // Binds the adapter's Items to the view model's collection; each assignment rebuilds the
        // indicator dots and reloads the pages.
        binding.Add(() => _adapter.Items == ViewModel.ItemsCollection);
        binding.Add(continueButton, nameof(continueButton.Click), ViewModel.ContinueClick);
        binding.Add(privacyLanmerioPayTextView, nameof(privacyLanmerioPayTextView.Click), ViewModel.GoToPrivacyLanmerioPay);

        binding.AutoDisposeOnDestroy(ViewLifecycleOwner);
    }

    private void Continue(global::System.Reactive.Unit obj)
    {
        // Finishes the whole activity rather than moving on to another fragment.
        Activity.Finish();
    }

    private void OpenInfoPage(InfoPageViewModel.Parameter parameter)
    {
        // The sheet is created through the activity's fragment factory, given the parameter as its
        // arguments and shown without a tag.
        var fragment = Activity.SupportFragmentManager.FragmentFactory.Instantiate<BottomSheetInfoPageFragmentContainer>();
        fragment.Arguments = parameter.ToNavBundle();
        fragment.Show(Activity.SupportFragmentManager, null);
    }
}
