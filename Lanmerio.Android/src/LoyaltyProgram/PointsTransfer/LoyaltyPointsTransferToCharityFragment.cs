/*
 * Runs the charity transfer step. Its view model is built from the navigation parameter held in
 * the fragment arguments, and the amount field, helper text and transfer button are bound to that
 * view model. The view model's navigation commands decide what happens next. Success opens a
 * result dialog targeted at this fragment, failure opens an error dialog, and "learn more" pushes
 * an info page. When the success dialog delivers its result to OnResult, the back stack is popped
 * inclusively to the options screen's NavTag entry, closing the whole transfer flow.
 */
using System;
using System.Reactive;
using Android.OS;
using Android.Views;
using Android.Widget;
using Google.Android.Material.Button;
using Google.Android.Material.TextField;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.InfoPages;
using Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer;
using Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.Points;
using AndroidX.Fragment.App;

namespace Lanmerio.Android.LoyaltyProgram.PointsTransfer;

internal class LoyaltyPointsTransferToCharityFragment :
    BaseToolbarFragment<LoyaltyPointsTransferToCharityViewModel>,
    IFragmentResultReceiver<int>
{
    /// <summary>
    /// Passed to SetTargetFragment for the success dialog; OnResult ignores both the request code
    /// and the value.
    /// </summary>
    private const int FinalDialogRequestCode = 19101;

    private readonly FragmentFactory _fragmentFactory;

    /// <summary>
    /// Nullable because it only exists after OnViewCreated assigns it; the bindings and the click
    /// handler use it from then on.
    /// </summary>
    private TextInputEditText? _amountInput;

    /// <summary>
    /// The base class takes a factory that receives this fragment. The lambda reads the navigation
    /// parameter from the fragment's arguments, so the fragment must be created with the bundle
    /// from ToNavBundle, as the options screen does.
    /// </summary>
    public LoyaltyPointsTransferToCharityFragment(
        Func<LoyaltyPointsTransferNavigationParameter, LoyaltyPointsTransferToCharityViewModel>
            newViewModel,
        FragmentFactory fragmentFactory) : base(thisFragment =>
        newViewModel(thisFragment.RequireNavParam<LoyaltyPointsTransferNavigationParameter>()))
    {
        _fragmentFactory = fragmentFactory;
    }

    protected override int LayoutId => Resource.Layout.LoyaltyPointsTransferToCharityFragment;

    protected override bool HasNavigationButton()
    {
        return true;
    }

    public override void OnViewCreated(View view, Bundle? savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        var pointsValueLabel = view.FindViewById<TextView>(Resource.Id.pointsValueLabel);
        var availablePointsLabel = view.FindViewById<TextView>(Resource.Id.availablePointsLabel);
        var transferOperationDescriptionTitle =
            view.FindViewById<TextView>(Resource.Id.transferOperationDescriptionTitle);
        var transferOperationDescription = view.FindViewById<TextView>(Resource.Id.transferOperationDescription);
        var learnMoreContainer = view.FindViewById<View>(Resource.Id.learnMoreContainer);
        var learnMoreButton = view.FindViewById<TextView>(Resource.Id.learnMoreButton);
        var enterPointsLabel = view.FindViewById<TextView>(Resource.Id.enterPointsLabel);
        var amountInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.pointsAmountField);
        _amountInput = view.FindViewById<TextInputEditText>(Resource.Id.pointsAmountFieldInput);
        var transferButton = view.FindViewById<MaterialButton>(Resource.Id.transferPointsButton);
        var transferRulesButton = view.FindViewById<TextView>(Resource.Id.transferRulesButton);

        ToolbarTitle = ViewModel.ScreenTitle;

        availablePointsLabel.Text = ViewModel.AvailableToTransferText;
        transferOperationDescriptionTitle.Text = ViewModel.TransferOperationDescriptionTitleText;
        transferOperationDescription.Text = ViewModel.TransferOperationDescriptionText;
        learnMoreButton.Text = ViewModel.MoreDetailsLabel;
        enterPointsLabel.Text = ViewModel.EnterPointsAmountLabel;
        amountInputLayout.Hint = ViewModel.PointsAmountHint;
        transferButton.Text = ViewModel.TransferButtonText;
        transferRulesButton.Text = ViewModel.TransferRulesText;

        // Field clicks are forwarded to the view model, with the handler released when the view
        // lifecycle ends.
        _amountInput.OnClick(ViewModel.PointsFieldClicked, ViewLifecycleOwner);

        // The helper text is recomputed from the hint and PointsAmount whenever either one
        // changes, so the entered amount is highlighted in it. The amount text and the button's
        // enabled state follow the view model one way.
        new EBind.EBinding
        {
            { () => pointsValueLabel.Text == ViewModel.AvailableToTransferAmountText },
            { () => _amountInput.Text == ViewModel.PointsAmount },
            { () => amountInputLayout.HelperTextFormatted == LoyaltyTransferHelperTextHelper.GetFormattedTextWithHighlight(ViewModel.AvailablePointsAmountFormattedHint, ViewModel.PointsAmount) },
            { () => transferButton.Enabled == ViewModel.IsTransferButtonEnabled },
            { learnMoreContainer, nameof(learnMoreContainer.Click), ViewModel.OnNavigateToCharityDetailsSelected },
            { transferButton, nameof(transferButton.Click), ViewModel.OnTransferButtonSelected },
        }.AutoDisposeOnDestroy(ViewLifecycleOwner);

        ViewModel.NavigateToTransferSuccess
            .SafeSubscribe(OnNavigateToTransferSuccess, ViewLifecycleOwner);

        ViewModel.NavigateToCharityDetailsCommand
            .SafeSubscribe(NavigateToCharityDetails, ViewLifecycleOwner);

        ViewModel.NavigateToTransferFailure
            .SafeSubscribe(OnNavigateToTransferFailure, ViewLifecycleOwner);
    }

    private void OnNavigateToTransferSuccess(LoyaltyPointsSentToCharityNavigationParameter obj)
    {
        // Arguments are set before Show so the dialog can read the parameter when it is created.
        // The target link routes its result back to OnResult.
        var dialog = _fragmentFactory.Instantiate<LoyaltyPointsSentToCharityFragment>();
        dialog.Arguments = obj.ToNavBundle();
        dialog.SetTargetFragment(this, FinalDialogRequestCode);
        dialog.Show(ParentFragmentManager, null);
    }

    private void OnNavigateToTransferFailure(
        Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.AccomplishedTransfer.LoyaltyTransferErrorViewModel
            .Parameter parameter)
    {
        // Unlike the success dialog, no target fragment is set, so this dialog is not linked back
        // to OnResult.
        var dialog = _fragmentFactory.Instantiate<LoyaltyPointTransferErrorFragment>();
        dialog.Arguments = parameter.ToNavBundle();
        dialog.Show(ParentFragmentManager, null);
    }

    public void OnResult(int requestCode, int value)
    {
        // The flag 1 is FragmentManager's inclusive pop: the NavTag entry and everything above it
        // are removed. This undoes the options screen's Hide/Add and shows that screen again.
        ParentFragmentManager.PopBackStack(LoyaltyPointsTransferOptionsFragment.NavTag, 1);
    }

    private void NavigateToCharityDetails(Lanmerio.Common.InfoPages.InfoPageViewModel.Parameter parameter)
    {
        // Back press removes the info page and shows this screen again. The entry is unnamed but
        // sits above the NavTag entry, so OnResult's inclusive pop would remove it too.
        ParentFragmentManager.BeginTransaction()
            .Hide(this)
            .Add<InfoPageFragment>(
                this,
                parameter.ToNavBundle(),
                requestCode: 123)
            .AddToBackStack(null)
            .Commit();
    }
}
