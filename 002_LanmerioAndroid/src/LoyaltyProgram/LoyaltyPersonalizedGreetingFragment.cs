using System;
using System.Linq.Expressions;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.CoordinatorLayout.Widget;
using AndroidX.Fragment.App;
using Lanmerio.Android.Base;
using Lanmerio.Common.LoyaltyProgram.ViewModels;
using EBind;
using Google.Android.Material.BottomSheet;

namespace Lanmerio.Android.LoyaltyProgram
{
    internal class LoyaltyPersonalizedGreetingFragment : BaseBottomSheetDialogFragment<LoyaltyPersonalizedGreetingViewModel>
    {
        public LoyaltyPersonalizedGreetingFragment(Func<Fragment, LoyaltyPersonalizedGreetingViewModel> newViewModel) : base(newViewModel)
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_loyalty_personalized_greeting;

        public override int Theme => Resource.Style.RoundedBottomSheetDialog;

        /// <summary>
        /// The view model is told on destroy, so OnClose runs whichever way the greeting sheet was
        /// closed.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();

            ViewModel.OnClose();
        }
    }
}
