using System;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Common.Base;

namespace Lanmerio.Android.LoyaltyProgram;

/// <summary>
/// Shown when sign-in finds the loyalty card blocked: the blocked-account texts with the hot-line
/// phone; the button closes the sign-in activity.
/// </summary>
internal class LoyaltyCardBlockedFragment : BaseFragment<BlockedAccountViewModel>
{
    public LoyaltyCardBlockedFragment(Func<AndroidX.Fragment.App.Fragment, BlockedAccountViewModel> newViewModel) : base(newViewModel)
    {
    }

    protected override int LayoutId => Resource.Layout.fragment_loyalty_card_blocked;

    public override void OnViewCreated(global::Android.Views.View view, global::Android.OS.Bundle savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        view.FindViewById<TextView>(Resource.Id.loyaltyCardBlocked_tvTitle).Text = ViewModel.Title;
        view.FindViewById<TextView>(Resource.Id.loyaltyCardBlocked_tvDescription).Text = ViewModel.DescriptionString;
        view.FindViewById<TextView>(Resource.Id.loyaltyCardBlocked_tvContactWithUs).Text = ViewModel.ContactWithUsString;
        view.FindViewById<TextView>(Resource.Id.loyaltyCardBlocked_tvPhone).Text = ViewModel.PhoneString;
        view.FindViewById<TextView>(Resource.Id.loyaltyCardBlocked_tvFree).Text = ViewModel.FreeString;
        var goHome = view.FindViewById<Button>(Resource.Id.loyaltyCardBlocked_btnGoHome);
        goHome.Text = ViewModel.GoHomeButtonTitle;
        goHome.Click += (_, _) => Activity?.Finish(); // closes the sign-in activity, back to the main screen
    }
}
