/*
 * Shows a full-screen bottom sheet where the user types a plastic loyalty card's number and CVC
 * and starts its activation. The view model owns all texts, validation and state. OnViewCreated
 * binds the inputs, error hints, button and the content, progress and error panels to the view
 * model, and sends focus loss, Enter, clicks and the success command back to it. On success a
 * final dialog is shown; when that dialog targets this sheet, its result comes back through
 * OnResult and closes the sheet. While the view exists, the shared info message service places its
 * messages over this sheet's root view.
 */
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
using EBind;
using InputMask;

namespace Lanmerio.Android.LoyaltyProgram
{
    /// <summary>
    /// Receives string results from dialogs that target it; OnResult tells them apart by request
    /// code.
    /// </summary>
    internal class LoyaltyCardReattachPlasticFragment : BaseBottomSheetDialogFragment<LoyaltyCardReattachPlasticCardViewModel>,
      IFragmentResultReceiver<string>
    {
        /// <summary>
        /// Request code given to the final dialog when it targets this sheet; a result carrying it
        /// makes OnResult dismiss the sheet.
        /// </summary>
        private const int FinalDialogRequestCode = 68854;

        private readonly FragmentFactory _fragmentFactory;

        /// <summary>
        /// The base calls the factory with this fragment, so the navigation parameter must already
        /// be in Arguments when the view model is built; the callers shown set Arguments before
        /// Show.
        /// </summary>
        public LoyaltyCardReattachPlasticFragment(FragmentFactory fragmentFactory,
          Func<LoyaltyCardReattachPlasticCardNavigationParameter, LoyaltyCardReattachPlasticCardViewModel> newViewModel)
          : base(thisFragment => newViewModel(thisFragment.RequireNavParam<LoyaltyCardReattachPlasticCardNavigationParameter>()))
        {
            _fragmentFactory = fragmentFactory;
            // Taken from the container instead of the constructor; the concrete type is needed for
            // TopFragmentView, which OnViewCreated sets and OnDestroyView clears.
            droidInfoMessageService = DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<IInfoMessageService>() as DroidInfoMessageService;
        }

        protected override int LayoutId => Resource.Layout.fragment_loayalty_card_reattah_plastic_card_dialog;

        public override int Theme => Resource.Style.AppTheme_PrimaryDark;

        protected override bool FullScreen => true;

        /// <summary>
        /// The card's number (masked) and CVC, each checked when its field loses focus, the
        /// activation button, and the connection error in place of the form. Snackbars show over
        /// this sheet while it is open.
        /// </summary>
        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            droidInfoMessageService.TopFragmentView = (ViewGroup)view;

            var title = view.RequireView<TextView>(Resource.Id.title);
            var subtitle = view.RequireView<TextView>(Resource.Id.subtitle);
            var closeButton = view.RequireView<Button>(Resource.Id.closeButton);
            var content = view.RequireView<View>(Resource.Id.reattach_content);
            var progress = view.RequireView<View>(Resource.Id.reattach_progress);
            var errorLayout = view.RequireView<View>(Resource.Id.reattach_error_layout);
            var errorTitle = view.RequireView<TextView>(Resource.Id.reattach_error_title);
            var errorText = view.RequireView<TextView>(Resource.Id.reattach_error_text);
            var cardNumberLayout = view.RequireView<TextInputLayout>(Resource.Id.cardNumberInputLayout);
            var cardCvcLayout = view.RequireView<TextInputLayout>(Resource.Id.cardCvcInputLayout);
            var signUpButton = view.RequireView<MaterialButton>(Resource.Id.signUpButton);
            // Kept in fields because the focus handlers, OnResult and the Enter handler read them
            // after this method returns.
            _cardNumberInput = view.RequireView<TextInputEditText>(Resource.Id.cardNumberInput);
            _cardCvcInput = view.RequireView<TextInputEditText>(Resource.Id.cardCvcInput);

            title.Text = ViewModel.ScreenTitle;
            subtitle.Text = ViewModel.Subtitle;
            subtitle.Visibility = ViewModel.IsSubtitleVisible.BoolToVisible();
            closeButton.Text = ViewModel.CloseButtonTitle;
            errorTitle.Text = ViewModel.ErrorTitle;
            errorText.Text = ViewModel.ConnectionErrorText;
            cardNumberLayout.Hint = ViewModel.CardNumberTitle;
            cardCvcLayout.Hint = ViewModel.CardCvcTitle;
            signUpButton.Text = ViewModel.SignUpButtonTitle;
            // Formats the card number to the view model's mask as it is typed; the CVC field gets
            // no mask.
            MaskedTextChangedListener.Companion.InstallOn(_cardNumberInput, ViewModel.LoyaltyCardNumberMask, null);

            // Equality entries tie a view property to a view-model value, the SetError calls rerun
            // when the values they read change, and the event entries route focus and click events
            // to handlers; all of it is disposed with the view lifecycle. In the InProgress state
            // both the form and the progress indicator are visible, while Error hides the form and
            // shows only the error panel.
            new EBinding
            {
                () => ViewModel.CardNumberText == _cardNumberInput.Text,
                () => ViewModel.CardCvcText == _cardCvcInput.Text,
                () => cardNumberLayout.SetError(ViewModel.CardNumberValidationHint, !ViewModel.IsCardNumberValid),
                () => cardCvcLayout.SetError(ViewModel.CardCvcValidationHint, !ViewModel.IsCardCvcValid),
                () => signUpButton.Enabled == ViewModel.IsSignUpButtonEnabled,
                () => content.Visibility == (ViewModel.State != VisualState.Error).BoolToVisible(),
                () => progress.Visibility == (ViewModel.State == VisualState.InProgress).BoolToVisible(),
                () => errorLayout.Visibility == (ViewModel.State == VisualState.Error).BoolToVisible(),
                { _cardNumberInput, nameof(_cardNumberInput.FocusChange), OnCardNumberFocusChanged },
                { _cardCvcInput, nameof(_cardCvcInput.FocusChange), OnCardCvcFocusChanged },
                { signUpButton, nameof(signUpButton.Click), OnSignUpClicked },
                { closeButton, nameof(closeButton.Click), Dismiss },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // KeyPress is attached by hand and wrapped so it is detached when the view is
            // destroyed; args.Handled passes the handler's answer back to the platform.
            EventHandler<View.KeyEventArgs> onKey = (sender, args) => args.Handled = OnKeyboardKeyPressed((View)sender, args.KeyCode, args.Event);
            _cardCvcInput.KeyPress += new DisposableDelegate<EventHandler<View.KeyEventArgs>>(onKey, handler => _cardCvcInput.KeyPress -= handler)
                .AutoDisposeOnDestroy(ViewLifecycleOwner);

            // Subscribed only for the lifetime of the view.
            ViewModel.ShowSuccessfullyReattachedCommand.SafeSubscribe(ShowSuccessfullyReattached, ViewLifecycleOwner);
        }

        public override void OnDestroyView()
        {
            // Cleared before base teardown so messages stop targeting a view that is going away;
            // the input fields are dropped for the same reason.
            droidInfoMessageService.TopFragmentView = null;
            _cardCvcInput = null;
            _cardNumberInput = null;
            base.OnDestroyView();
        }

        private void OnSignUpClicked()
        {
            // The keyboard is closed before the request starts, so it does not cover the panels
            // that the state change shows.
            RequireDialog().HideKeyboardInDialog();
            ViewModel.SignUp();
        }

        private const int CardScannerDialogRequestCode = 969521;
        private TextInputEditText _cardNumberInput;
        private TextInputEditText _cardCvcInput;
        private readonly DroidInfoMessageService droidInfoMessageService;

        /// <summary>
        /// The two checks are independent, and a code matching neither does nothing. A scanner
        /// result replaces the number text, which then passes through the mask listener installed
        /// on the field.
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
        /// Only Enter is consumed: focus moves to the root view so the CVC field can lose it, which
        /// is what runs OnCardCvcFocusChanged, and the keyboard is closed. Any other key returns
        /// false and reaches the field as usual.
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
        /// FocusChange fires on both gain and loss; the number is checked only when focus leaves
        /// the field, not while typing.
        /// </summary>
        private void OnCardNumberFocusChanged()
        {
            if (!_cardNumberInput.HasFocus)
            {
                ViewModel.OnFinishCardNumberInput();
            }
        }

        /// <summary>
        /// Same rule as the card number: the CVC is checked when its field loses focus, including
        /// after Enter.
        /// </summary>
        private void OnCardCvcFocusChanged()
        {
            if (!_cardCvcInput.HasFocus)
            {
                ViewModel.OnFinishCardCvcInput();
            }
        }

        /// <summary>
        /// When this sheet sits inside the rollout dialog, the final dialog goes on that dialog's
        /// parent manager and the rollout dialog is dismissed. Otherwise it targets this sheet with
        /// FinalDialogRequestCode, so its result closes the sheet in OnResult. Arguments are set
        /// before Show so the dialog can read the parameter.
        /// </summary>
        private void ShowSuccessfullyReattached(LoyaltyCardReattachPlasticCardNavigationParameter parameter)
        {
            var dialog = _fragmentFactory.Instantiate<LoyaltyCardReattachedFragment>();
            var manager = ParentFragmentManager;
            if (ParentFragment is LoyaltyRolloutCardOptionsDialogFragment rolloutPager)
            {
                manager = rolloutPager.ParentFragmentManager;
                rolloutPager.Dismiss();
            }
            else
            {
                dialog.SetTargetFragment(this, FinalDialogRequestCode);
            }
            dialog.Arguments = parameter.ToNavBundle();
            dialog.Show(manager, null);
        }


    }
}
