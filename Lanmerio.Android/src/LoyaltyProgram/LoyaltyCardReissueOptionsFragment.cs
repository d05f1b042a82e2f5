/*
 * Shows a bottom sheet for a blocked card that offers to attach another plastic card, then hands
 * the user on to the relink sheet. The base class builds the view model from the factory given to
 * the constructor, and the fragment factory is kept to build the next sheet. A button click goes
 * to the view model, which answers through NavigateToReattachCommand. That subscription then
 * closes this sheet and opens the relink sheet with the command's parameter as its navigation
 * arguments.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using EBind;
using AndroidX.Fragment.App;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.LoyaltyProgram.ViewModels.CardBlock;
using Lanmerio.Common.LoyaltyProgram.ViewModels.CardRollout;

namespace Lanmerio.Android.LoyaltyProgram
{
    internal class LoyaltyCardReissueOptionsFragment :
      BaseBottomSheetDialogFragment<LoyaltyCardReissuePlasticOptionsViewModel>
    {
        /// <summary>
        /// Builds the relink sheet, whose constructor takes a fragment factory and a view model
        /// factory.
        /// </summary>
        private readonly FragmentFactory _fragmentFactory;

        public LoyaltyCardReissueOptionsFragment(
          Func<Fragment, LoyaltyCardReissuePlasticOptionsViewModel> newViewModel,
          FragmentFactory fragmentFactory) : base(newViewModel)
        {
            _fragmentFactory = fragmentFactory;
        }

        protected override int LayoutId => Resource.Layout.fragment_loyalty_card_reissue_options;

        public override int Theme => Resource.Style.AppTheme_PrimaryDark_Notch;

        /// <summary>
        /// The blocked card's message and the button that attaches another plastic card.
        /// </summary>
        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var title = view.RequireView<TextView>(Resource.Id.title);
            var message = view.RequireView<TextView>(Resource.Id.messageText);
            var reattachButton = view.RequireView<Button>(Resource.Id.reattachButton);

            title.Text = ViewModel.Title;
            message.Text = ViewModel.Message;
            reattachButton.Text = ViewModel.ReattachButtonText;

            // The click only reaches the view model; this sheet does not open the relink sheet
            // directly but waits for the command below.
            new EBinding
            {
                { reattachButton, nameof(reattachButton.Click), ViewModel.OnReattachPlastic },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // Tied to ViewLifecycleOwner, so the subscription ends with this sheet's view.
            ViewModel.NavigateToReattachCommand.SafeSubscribe(OnNavigateToReattach, ViewLifecycleOwner);
        }

        /// <summary>
        /// This sheet is dismissed first; the relink sheet opens on the same parent fragment
        /// manager, not as a child of this one.
        /// </summary>
        private void OnNavigateToReattach(LoyaltyCardReattachPlasticCardNavigationParameter parameter)
        {
            // Captured before Dismiss so the relink sheet goes onto the same manager this sheet
            // was shown in.
            var fragmentManager = ParentFragmentManager;
            Dismiss();
            var dialog = _fragmentFactory.Instantiate<LoyaltyCardReattachPlasticFragment>();
            // The relink sheet reads this bundle with RequireNavParam to build its view model.
            dialog.Arguments = parameter.ToNavBundle();
            dialog.Show(fragmentManager, null);
        }
    }
}
