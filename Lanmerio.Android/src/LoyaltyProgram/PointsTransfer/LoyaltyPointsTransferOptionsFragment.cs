/*
 * Builds the screen where the user chooses how to transfer loyalty points. OnViewCreated finds
 * every view once and fills the fixed texts from the view model. It then greys out and explains
 * whichever transfer options the view model reports as disabled. Live values and the content/error
 * state are kept in sync by an EBinding, and option clicks go to the view model, which answers
 * through its navigation commands. Each command opens the matching transfer step over this
 * fragment in the parent fragment manager, recorded on the back stack under NavTag so the step can
 * later pop back here.
 */
using System;
using System.Reactive;
using Android.OS;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.Points;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using VisibilitySwitch;
using Color = Android.Graphics.Color;

namespace Lanmerio.Android.LoyaltyProgram.PointsTransfer;

internal class LoyaltyPointsTransferOptionsFragment : BaseToolbarFragment<LoyaltyPointsTransferOptionsViewModel>
{
    /// <summary>
    /// Back-stack name used for each transaction that opens a transfer step; the charity step pops
    /// to it with the inclusive flag to undo that transaction and show this screen again.
    /// </summary>
    public const string NavTag = "LoyaltyTransferFlowBackstack";

    public LoyaltyPointsTransferOptionsFragment(Func<Fragment, LoyaltyPointsTransferOptionsViewModel> newViewModel) :
        base(newViewModel)
    {
    }

    protected override int LayoutId => Resource.Layout.LoyaltyPointsTransferOptionsFragment;

    protected override bool HasNavigationButton()
    {
        return true;
    }

    public override void OnViewCreated(View view, Bundle savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        var divider = view.FindViewById(Resource.Id.divider);
        var pointsValueLabel = view.FindViewById<TextView>(Resource.Id.pointsValueLabel);
        var availablePointsLabel = view.FindViewById<TextView>(Resource.Id.availablePointsLabel);

        var charityOptionButton = view.FindViewById(Resource.Id.charityOptionButton);
        var charityOptionIcon = view.FindViewById<ImageView>(Resource.Id.charityOptionIcon);
        var charityOptionTitle = view.FindViewById<TextView>(Resource.Id.charityOptionTitle);
        var charityOptionDescription = view.FindViewById<TextView>(Resource.Id.charityOptionDescription);
        var transferToLanmerioFundDisabledMessage =
            view.FindViewById<TextView>(Resource.Id.transferToLanmerioFundDisabledMessage);

        var transferToPhoneNumberOptionButton =
            view.FindViewById(Resource.Id.transferToPhoneNumberOptionButton);
        var transferToPhoneNumberOptionIcon = view.FindViewById<ImageView>(Resource.Id.phoneOptionIcon);
        var transferToUserDisabledMessage = view.FindViewById<TextView>(Resource.Id.transferToUserDisabledMessage);
        var phoneOptionTitle = view.FindViewById<TextView>(Resource.Id.phoneOptionTitle);
        var phoneOptionDescription = view.FindViewById<TextView>(Resource.Id.phoneOptionDescription);

        var transferRulesButton = view.FindViewById<TextView>(Resource.Id.transferRulesButton);

        var transferDisabledContainer = view.FindViewById(Resource.Id.transferDisabledContainer);
        var transferDisabledMessage = view.FindViewById<TextView>(Resource.Id.transferDisabledMessage);

        var Title = view.FindViewById<TextView>(Resource.Id.pointsTitle);

        var connectionError = view.FindViewById(Resource.Id.connectionError);
        var contentContainer = view.FindViewById<FrameLayout>(Resource.Id.contentContainer);
        
        var errorMessage = connectionError.FindViewById<TextView>(Resource.Id.messageText);
        var errorImage = connectionError.FindViewById<ImageView>(Resource.Id.errorImage);

        // The shared connection-error layout's action group is hidden, so the error state shows
        // only the image and the message.
        connectionError.FindViewById<Group>(Resource.Id.actionGroup)!.Visibility = ViewStates.Gone;

        ToolbarTitle = ViewModel.ScreenTitle;

        errorMessage.AddScrollBehaviour(true);
        
        availablePointsLabel.Text = ViewModel.AvailableToTransferText;
        charityOptionTitle.Text = ViewModel.CharityOptionTitle;
        charityOptionDescription.Text = ViewModel.CharityOptionDescription;
        phoneOptionTitle.Text = ViewModel.PhoneNumberOptionTitle;
        phoneOptionDescription.Text = ViewModel.PhoneNumberOptionDescription;
        transferRulesButton.Text = ViewModel.TransferRulesText;

        // Created with the current state; the binding below calls SwitchState again whenever
        // ViewModel.State changes, toggling between the content container and the error view.
        var viewSwitch = new VisibilitySwitch<VisualState>(ViewModel.State)
        {
            { VisualState.Content, contentContainer },
            { VisualState.Error, connectionError },
        };

        // When all transfers are off, the divider is hidden and a general message is shown. Its
        // links go to HandleUrl, and the disposables it returns are released when the view is
        // destroyed.
        if (ViewModel.IsPointsTransferDisabled)
        {
            divider.Visibility = ViewStates.Gone;
            transferDisabledContainer.Visibility = ViewStates.Visible;
            transferDisabledMessage
                .SetLinkedHtml(ViewModel.PointsTransferDisabledMessage, ViewModel.HandleUrl)
                .AutoDisposeAllOnDestroy(ViewLifecycleOwner);
        }

        // ContextCompat.GetColor returns a packed ARGB int, which is wrapped in Color for both
        // icon tinting and text colour. Context is attached while OnViewCreated runs, which the
        // null-forgiving operator relies on.
        var transferTextDisabledColor = new Color(ContextCompat.GetColor(Context!, Resource.Color.transferDisabled));

        // Per-option disabling only applies when transfers as a whole are enabled. For example,
        // with IsPointsTransferDisabled true and the fund flag also true, only the general message
        // appears and the charity option keeps its normal colours and stays clickable.
        if (ViewModel is { IsPointsTransferDisabled: false, IsPointsTransferToLanmerioFundDisabled: true })
        {
            charityOptionButton.Enabled = false;
            charityOptionIcon.SetColorFilter(transferTextDisabledColor);
            charityOptionTitle.SetTextColor(transferTextDisabledColor);
            charityOptionDescription.SetTextColor(transferTextDisabledColor);

            transferToLanmerioFundDisabledMessage.Visibility = ViewStates.Visible;
            transferToLanmerioFundDisabledMessage
                .SetLinkedHtml(ViewModel.PointsTransferToLanmerioFundDisabledMessage, ViewModel.HandleUrl)
                .AutoDisposeAllOnDestroy(ViewLifecycleOwner);
        }

        // Same rule as the charity option: the phone option is only greyed out and explained when
        // transfers as a whole are enabled.
        if (ViewModel is { IsPointsTransferDisabled: false, IsPointsTransferToUserDisabled: true })
        {
            transferToPhoneNumberOptionButton.Enabled = false;
            transferToPhoneNumberOptionIcon.SetColorFilter(transferTextDisabledColor);
            phoneOptionTitle.SetTextColor(transferTextDisabledColor);
            phoneOptionDescription.SetTextColor(transferTextDisabledColor);

            transferToUserDisabledMessage.Visibility = ViewStates.Visible;
            transferToUserDisabledMessage
                .SetLinkedHtml(ViewModel.PointsTransferToUserDisabledMessage, ViewModel.HandleUrl)
                .AutoDisposeAllOnDestroy(ViewLifecycleOwner);
        }

        // Set unconditionally, so the message is ready whenever the state switches to Error.
        errorMessage.SetLinkedHtml(ViewModel.ConnectionErrorText, ViewModel.HandleUrl)
            .AutoDisposeAllOnDestroy(ViewLifecycleOwner);

        // Lambdas using == bind a view property one way from the view model. Plain calls are
        // re-run when the values they read change. The three-part entries wire a view's Click
        // event to a view model handler.
        new EBind.EBinding
        {
            { () => errorImage.FromUrlWithPlaceholder(ViewModel.ConnectionErrorImage, Resource.Drawable.ic_empty_result) },
            { () => Title.Text == ViewModel.Title},
            { () => viewSwitch.SwitchState(ViewModel.State) },
            { () => pointsValueLabel.Text == ViewModel.AvailableToTransferAmountText },
            { charityOptionButton, nameof(charityOptionButton.Click), ViewModel.OnTransferToCharitySelected },
            { transferToPhoneNumberOptionButton, nameof(transferToPhoneNumberOptionButton.Click), ViewModel.OnTransferToPhoneNumberSelected },
        }.AutoDisposeOnDestroy(ViewLifecycleOwner);

        // The navigation commands emit the parameter for the next step; SafeSubscribe ends these
        // subscriptions together with the view lifecycle.
        ViewModel.NavigateToCharityTransferCommand
            .SafeSubscribe(OnNavigateToCharityTransfer, ViewLifecycleOwner);

        ViewModel.NavigateToPhoneNumberTransferCommand
            .SafeSubscribe(OnNavigateToPhoneNumberTransfer, ViewLifecycleOwner);
    }

    private void OnNavigateToCharityTransfer(LoyaltyPointsTransferNavigationParameter parameter)
    {
        // Hide plus Add keeps this fragment alive under the new one instead of replacing it, and
        // the back-stack entry lets back press reverse the transaction and show this screen again.
        // The parameter travels in the argument bundle, which the charity fragment reads when it
        // builds its view model.
        ParentFragmentManager.BeginTransaction()
            .Hide(this)
            .Add<LoyaltyPointsTransferToCharityFragment>(
                this,
                parameter.ToNavBundle())
            .AddToBackStack(NavTag)
            .Commit();
    }

    /// <summary>
    /// Same transaction as the charity step, using NavTag, so the phone-number step also returns
    /// here on back press.
    /// </summary>
    private void OnNavigateToPhoneNumberTransfer(LoyaltyPointsTransferNavigationParameter parameter)
    {
        ParentFragmentManager.BeginTransaction()
            .Hide(this)
            .Add<LoyaltyPointsTransferToNumberFragment>(
                this,
                parameter.ToNavBundle())
            .AddToBackStack(NavTag)
            .Commit();
    }
}
