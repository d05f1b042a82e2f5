using System;
using Android.OS;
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
        /// This sheet is dismissed first; the relink sheet opens on the same parent fragment
        /// manager, not as a child of this one.
        /// </summary>
        private void OnNavigateToReattach(LoyaltyCardReattachPlasticCardNavigationParameter parameter)
        {
            Dismiss();
            var dialog = _fragmentFactory.Instantiate<LoyaltyCardReattachPlasticFragment>();
            dialog.Arguments = parameter.ToNavBundle();
            dialog.Show(ParentFragmentManager, null);
        }
    }
}
