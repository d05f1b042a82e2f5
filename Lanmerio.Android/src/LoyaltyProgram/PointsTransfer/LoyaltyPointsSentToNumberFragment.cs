/*
 * Shows a bottom-sheet dialog confirming points sent to a number. The view model is built from the
 * navigation parameter the fragment requires and supplies the operation title, current balance
 * text and button text once, when the view is created. The close button and any dismissal of the
 * sheet both go to the view model's OnCloseButtonSelected. Its CloseCommand then drives OnClose,
 * which dismisses the sheet and returns result 0.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using EBind;
using Google.Android.Material.Button;

namespace Lanmerio.Android.LoyaltyProgram.PointsTransfer
{
    internal class LoyaltyPointsSentToNumberFragment : BaseBottomSheetDialogFragment<LoyaltyPointsSentToNumberViewModel>
    {
        /// <summary>
        /// The base class gets a factory that reads the fragment's required
        /// LoyaltyPointsSentToNumberNavigationParameter and builds the view model from it.
        /// </summary>
        public LoyaltyPointsSentToNumberFragment(Func<LoyaltyPointsSentToNumberNavigationParameter, LoyaltyPointsSentToNumberViewModel> newViewModel)
            : base(thisFragment => newViewModel(thisFragment.RequireNavParam<LoyaltyPointsSentToNumberNavigationParameter>()))
        {
        }

        protected override int LayoutId => Resource.Layout.frg_loyalty_points_sent_to_number;
        public override int Theme => Resource.Style.Lanmerio_Dialog_Stretch_Theme;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Разметка
            var titleLabel = view.FindViewById<TextView>(Resource.Id.titleLabel);
            var descriptionLabel = view.FindViewById<TextView>(Resource.Id.descriptionLabel);
            var closeButton = view.FindViewById<MaterialButton>(Resource.Id.closeButton);

            titleLabel.Text = this.ViewModel.OperationTitle;
            // The description label shows the current balance text, not a separate description.
            descriptionLabel.Text = this.ViewModel.CurrentBalanceLabel;
            closeButton.Text = this.ViewModel.ContinueButtonText;

            // Binds
            var binding = new EBinding();
            binding.Add(closeButton, nameof(closeButton.Click), this.ViewModel.OnCloseButtonSelected);
            // The click binding and the CloseCommand subscription both follow ViewLifecycleOwner,
            // so a recreated view sets them up again.
            binding.AutoDisposeOnDestroy(this.ViewLifecycleOwner);

            // Commands
            this.ViewModel.CloseCommand.SafeSubscribe(OnClose, this.ViewLifecycleOwner);
        }

        /// <summary>
        /// Any dismissal of the dialog runs the same view-model handler as the close button.
        /// </summary>
        public override void OnDismiss(IDialogInterface dialog)
        {
            this.ViewModel.OnCloseButtonSelected();
        }

        private void OnClose(System.Reactive.Unit obj)
        {
            this.Dismiss();
            this.ReturnResult(0);
        }
    }
}
