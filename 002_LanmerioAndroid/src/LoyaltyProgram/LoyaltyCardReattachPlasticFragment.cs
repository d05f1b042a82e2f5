using System;
using Android.OS;
using Android.Widget;
using Android.Views;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.Common.UiExtensions;
using Lanmerio.Common.LoyaltyProgram.ViewModels.CardRollout;
using Google.Android.Material.Button;
using Google.Android.Material.TextField;
using AndroidX.Fragment.App;
using Lanmerio.Common.Common;
using DryIoc;
using Lanmerio.Common.DependencyInjection;
using static Lanmerio.Android.Common.DroidInfoMessageService;
using Object = Java.Lang.Object;
using Lanmerio.Android.Common;

namespace Lanmerio.Android.LoyaltyProgram
{
    /// <summary>
    /// Sheet for relinking a plastic card; it takes its view model parameter from its navigation
    /// arguments.
    /// </summary>
    internal class LoyaltyCardReattachPlasticFragment : BaseBottomSheetDialogFragment<LoyaltyCardReattachPlasticCardViewModel>,
      IFragmentResultReceiver<string>
    {
        /// <summary>
        /// Same value as in LoyaltyRolloutCardOptionsFragment; a result with this code means the
        /// final dialog closed this sheet.
        /// </summary>
        private const int FinalDialogRequestCode = 68854;

        private readonly FragmentFactory _fragmentFactory;

        public LoyaltyCardReattachPlasticFragment(FragmentFactory fragmentFactory,
          Func<LoyaltyCardReattachPlasticCardNavigationParameter, LoyaltyCardReattachPlasticCardViewModel> newViewModel)
          : base(thisFragment => newViewModel(thisFragment.RequireNavParam<LoyaltyCardReattachPlasticCardNavigationParameter>()))
        {
            _fragmentFactory = fragmentFactory;
            // The fragment factory builds this fragment with constructor parameters, so this
            // service is resolved from the container.
            droidInfoMessageService = DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<IInfoMessageService>() as DroidInfoMessageService;
        }

        protected override int LayoutId => Resource.Layout.fragment_loayalty_card_reattah_plastic_card_dialog;

        public override int Theme => Resource.Style.AppTheme_PrimaryDark;

        protected override bool FullScreen => true;

        /// <summary>
        /// Clears view references so neither this fragment nor the service holds on to a destroyed
        /// view.
        /// </summary>
        public override void OnDestroyView()
        {
            droidInfoMessageService.TopFragmentView = null;
            _cardCvcInput = null;
            _cardNumberInput = null;
            base.OnDestroyView();
        }

        private void OnSignUpClicked()
        {
            RequireDialog().HideKeyboardInDialog();
            ViewModel.SignUp();
        }

        private const int CardScannerDialogRequestCode = 969521;
        private TextInputEditText _cardNumberInput;
        private TextInputEditText _cardCvcInput;
        private readonly DroidInfoMessageService droidInfoMessageService;

        /// <summary>
        /// A scanner result fills in the card number; a final dialog result closes this sheet.
        /// </summary>
        public void OnResult(int requestCode, string value)
        {
            if (requestCode == CardScannerDialogRequestCode)
            {
                _cardNumberInput.Text = value;
            }

            if (requestCode == FinalDialogRequestCode)
            {
                Dismiss();
            }
        }

        /// <summary>
        /// Enter moves focus to the root view and hides the keyboard, so the focus change handlers
        /// run.
        /// </summary>
        private bool OnKeyboardKeyPressed(View arg1, Keycode keyCode, KeyEvent arg3)
        {
            if (keyCode == Keycode.Enter)
            {
                View.RequestFocus();
                View.HideKeyboard(Activity);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The view model checks the number only when the field loses focus, not on each keystroke.
        /// </summary>
        private void OnCardNumberFocusChanged()
        {
            if (!_cardNumberInput.HasFocus)
            {
                ViewModel.OnFinishCardNumberInput();
            }
        }

        private void OnCardCvcFocusChanged()
        {
            if (!_cardCvcInput.HasFocus)
            {
                ViewModel.OnFinishCardCvcInput();
            }
        }

        private void ShowSuccessfullyReattached(LoyaltyCardReattachPlasticCardNavigationParameter parameter)
        {
            var dialog = _fragmentFactory.Instantiate<LoyaltyCardReattachedFragment>();
            // Inside the rollout sheet that sheet is closed and no result comes back here;
            // otherwise this fragment is the target, so the final dialog can dismiss it.
            if (ParentFragment is LoyaltyRolloutCardOptionsDialogFragment rolloutPager)
            {
                rolloutPager.Dismiss();
            }
            else
            {
                dialog.SetTargetFragment(this, FinalDialogRequestCode);
            }
            dialog.Arguments = parameter.ToNavBundle();
            dialog.Show(ParentFragmentManager, null);
        }


    }
}
