/*
 * Shows a bottom sheet about delayed loyalty points. The title and a description with highlighted
 * links come from the view model. The view model's commands either close the sheet or replace it
 * with an info page, which is opened from the parent fragment.
 */
using System;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.Helpers;
using Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase;
using EBind;

namespace Lanmerio.Android.LoyaltyProgram;

internal class DelayedPointsInformerFragment : BaseBottomSheetDialogFragment<DelayedPointsInformerViewModel>
{
    public DelayedPointsInformerFragment(Func<AndroidX.Fragment.App.Fragment, DelayedPointsInformerViewModel> newViewModel) : base(newViewModel)
    {
    }

    protected override int LayoutId => Resource.Layout.LoyaltyDelayedPointsInformerFragment;
    public override int Theme => Resource.Style.AppBottomSheetDialogTheme;

    public override void OnCreate(global::Android.OS.Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);

        ViewModel.CloseCommand.SafeSubscribe(_ => Dismiss(), this);
        // The parent is read before Dismiss, while this sheet is still attached. If the parent is
        // not a BaseFragment, the sheet still closes but no page opens.
        ViewModel.OpenLoyaltyPolicyCommand.SafeSubscribe(p =>
        {
            var parent = ParentFragment as BaseFragment;
            Dismiss();
            parent?.NavigateTo<Lanmerio.Android.InfoPages.InfoPageFragment, Lanmerio.Common.InfoPages.InfoPageViewModel.Parameter>(p);
        }, this);
    }

    public override void OnViewCreated(global::Android.Views.View view, global::Android.OS.Bundle savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);
        var title = view.RequireView<TextView>(Resource.Id.title);
        var description = view.RequireView<TextView>(Resource.Id.description);
        var closeIconView = view.RequireView<ImageView>(Resource.Id.closeIconView);

        title.Text = ViewModel.Title;
        // Links in the description are drawn in the colour resolved from the redLanmerioLight
        // resource for the current context.
        description.AddLinkedText(ViewModel.Description, ColorHelper.FromId(RequireContext(), Resource.Color.redLanmerioLight));

        var binding = new EBinding();
        // The close icon only triggers CloseCommand; the Dismiss itself happens in the
        // subscription made in OnCreate.
        binding.Add(closeIconView, nameof(closeIconView.Click), ViewModel.CloseCommand.Trigger);

        binding.AutoDisposeOnDestroy(ViewLifecycleOwner);
    }
}
