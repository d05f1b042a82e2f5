/*
 * Shows a bottom-sheet popup for a failed points transfer. Its view model is built from a
 * parameter read from the fragment's navigation arguments. Title, description and button text are
 * copied from the view model once, when the view is created. A tap on the close button goes to the
 * view model, and the sheet is dismissed only when the view model answers through CloseCommand.
 */
using Android.Widget;
using AndroidX.AppCompat.App;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.AccomplishedTransfer;
using EBind;
using Google.Android.Material.Button;
using System;

namespace Lanmerio.Android.LoyaltyProgram.PointsTransfer
{
    internal class LoyaltyPointTransferErrorFragment :
        BaseBottomSheetDialogFragment<LoyaltyTransferErrorViewModel>
    {
        protected override int LayoutId
        {
            get { return Resource.Layout.fragment_loyalty_program_point_transfer_error_popup; }
        }

        public override int Theme
        {
            get { return Resource.Style.BottomSheetDialogTheme; }
        }

        /// <summary>
        /// The base class gets a factory, not a view model. The factory reads the Parameter from
        /// this fragment's arguments, which the caller fills with ToNavBundle, and hands it to
        /// newViewModel.
        /// </summary>
        public LoyaltyPointTransferErrorFragment(Func<LoyaltyTransferErrorViewModel.Parameter, LoyaltyTransferErrorViewModel> newViewModel) :
            base(thisFragment => newViewModel(thisFragment.RequireNavParam<LoyaltyTransferErrorViewModel.Parameter>()))
        {
        }

        public override void OnViewCreated(global::Android.Views.View view, global::Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var titleTextView = view.FindViewById<TextView>(Resource.Id.fragmentLoyaltyProgramPointTransferErrorPopupTitleTextView);
            var descriptionTextView = view.FindViewById<TextView>(Resource.Id.fragmentLoyaltyProgramPointTransferErrorPopupDescriptionTextView);
            var closeButton = view.FindViewById<MaterialButton>(Resource.Id.fragmentLoyaltyPointTransferErrorCloseButton);
            // These are plain assignments, not bindings, so any later change to these view model
            // texts is not shown.
            titleTextView.Text = ViewModel.Title;
            descriptionTextView.Text = ViewModel.Description;
            closeButton.Text = ViewModel.ContinueButtonText;
            new EBinding()
                .Add(closeButton, "Click", ViewModel.OnCloseButtonSelected)
                .AutoDisposeOnDestroy(ViewLifecycleOwner);
            // The click handler above only informs the view model. Closing waits for CloseCommand,
            // and the subscription is scoped to the view lifecycle.
            ViewModel.CloseCommand.SafeSubscribe(_ => Dismiss(), ViewLifecycleOwner);
        }

    }
}
