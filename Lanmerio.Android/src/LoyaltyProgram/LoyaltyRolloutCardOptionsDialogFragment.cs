/*
 * Shows a full-screen bottom sheet that back and outside taps cannot cancel. It hosts child
 * fragments in its container, starting with the card options page set up for activation. Children
 * use it as their toolbar container: they set the title and close text and may register a custom
 * back action. The back button is visible while the child back stack has entries or a custom
 * action is set. The back key runs that action first, otherwise it pops the child stack, and both
 * toolbar buttons dismiss the whole sheet.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using Lanmerio.Android.Authorization;
using Lanmerio.Android.Base;
using Lanmerio.Android.Common;
using Lanmerio.Common.Common;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.PersonalCabinet.Authorization;
using Google.Android.Material.BottomSheet;
using System;
using System.Reactive;
using System.Reactive.Disposables;
using Dialog = Android.App.Dialog;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace Lanmerio.Android.LoyaltyProgram
{
    public class LoyaltyRolloutCardOptionsDialogFragment : BaseBottomSheetDialogFragment, IToolbarContainer, FragmentManager.IOnBackStackChangedListener, IDialogInterfaceOnKeyListener
    {
        private View _backButton;

        private TextView _titleLabel;
        private TextView _closeButton;

        private bool _isBackButtonVisible;

        /// <summary>
        /// Set by CustomBackAction and cleared by Reset; when present, it takes the back key away
        /// from the child back stack.
        /// </summary>
        private Action<Unit> _onBack;

        /// <summary>
        /// Reads and writes the toolbar label, so it works only after OnViewCreated.
        /// </summary>
        public string Title
        {
            get => _titleLabel.Text;
            set => _titleLabel.Text = value;
        }

        public string CloseButtonText
        {
            // A null value leaves an empty label. Null or whitespace hides the button, so "  "
            // keeps its text but is not shown.
            set
            {
                _closeButton.Text = value ?? string.Empty;
                _closeButton.Visibility = Converter.BoolToVisible(!string.IsNullOrWhiteSpace(value));
            }
        }

        public View CloseButton => _closeButton;

        public Toolbar Toolbar { get; set; }

        private bool HasFragmentsInBackStack => ChildFragmentManager.BackStackEntryCount > 0;

        /// <summary>
        /// Shows the back button and routes the back key to the action until the returned token is
        /// disposed, which resets both. A later call replaces the action, and disposing any token
        /// clears whatever action is set.
        /// </summary>
        public IDisposable CustomBackAction(Action<Unit> action)
        {
            _isBackButtonVisible = true;
            _onBack = action;
            OnBackStackChanged();

            return Disposable.Create(this, r => r.Reset());
        }

        private void Reset()
        {
            _isBackButtonVisible = false;
            _onBack = null;
            OnBackStackChanged();
        }

        public void SetAdjustResizeOrPan(bool resize)
        {
            return;
        }

        public override int Theme => Resource.Style.AppTheme_PrimaryDark;

        protected override bool FullScreen => true;

        protected override int LayoutId => Resource.Layout.fragment_loyalty_rollout_card_options_dialog;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Together with the outside-touch setting in OnCreateDialog, the sheet closes through
            // Dismiss calls.
            Cancelable = false;

            // Paired with the removal in OnDestroy.
            ChildFragmentManager.AddOnBackStackChangedListener(this);
            // On recreation the child manager restores its own fragments, so the first page is
            // added only once.
            if (savedInstanceState == null)
            {
                var p = new SignUpViewModel.Parameter(
                    isNewRegistration: false,
                    isLoyaltyTrigger: false)
                {
                    ReattachType = LoyaltyCardReattachType.Activate
                };
                ChildFragmentManager
                  .Replace<LoyaltyRolloutCardOptionsFragment>(Resource.Id.container, p.ToNavBundle())
                  .Commit();
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            Toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);

            _titleLabel = view.FindViewById<TextView>(Resource.Id.toolbarTextView);
            _backButton = view.FindViewById<View>(Resource.Id.back_button_container);
            _closeButton = view.FindViewById<TextView>(Resource.Id.closeTextView);
            _closeButton.Text = "Закрыть";

            // Back and close both dismiss the whole sheet; popping child pages is left to the back
            // key.
            new EBind.EBinding()
                .Add(_backButton, nameof(_backButton.Click), NavigateToStart)
                .Add(_closeButton, nameof(_closeButton.Click), NavigateToStart)
                .AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        /// <summary>
        /// Only the release of Back is handled, and only when OnBackPressed consumes it; the press
        /// itself returns false.
        /// </summary>
        public bool OnKey(IDialogInterface dialog, [GeneratedEnum] Keycode keyCode, KeyEvent e) =>
            keyCode == Keycode.Back && e.Action == KeyEventActions.Up && OnBackPressed();

        /// <summary>
        /// Returns false when there is neither a custom action nor a child entry to pop, leaving
        /// the key unhandled.
        /// </summary>
        private bool OnBackPressed()
        {
            if (_onBack != null)
            {
                _onBack(Unit.Default);
                return true;
            }

            if (!HasFragmentsInBackStack)
            {
                return false;
            }

            ChildFragmentManager.PopBackStack();
            return true;
        }

        private void NavigateToStart()
        {
            this.Dismiss();
        }

        /// <summary>
        /// Dismisses first, then passes the result on through ReturnResult.
        /// </summary>
        public void SetResult(string result)
        {
            Dismiss();
            this.ReturnResult(result);
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            BottomSheetDialog bottomSheetDialog =
              (BottomSheetDialog)base.OnCreateDialog(savedInstanceState);
            bottomSheetDialog.SetCanceledOnTouchOutside(false);
            return bottomSheetDialog;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            ChildFragmentManager.RemoveOnBackStackChangedListener(this);
        }

        public override void OnShow(IDialogInterface dialog)
        {
            base.OnShow(dialog);
            Behavior.AddBottomSheetCallback(new LockableBottomSheetCallback(Behavior));
        }

        /// <summary>
        /// Also called from CustomBackAction and Reset, so _backButton must already be set by
        /// OnViewCreated.
        /// </summary>
        public void OnBackStackChanged()
        {
            _backButton.Visibility = Converter.BoolToVisible(HasFragmentsInBackStack || _isBackButtonVisible);
        }
    }
}
