/*
 * Bottom-sheet dialog that hosts the authorization screens as child fragments under one toolbar
 * with a title, a back button and a close button. OnCreate reads the launch state from the
 * arguments and places the matching first screen in fragment_container, but only on first
 * creation. Back presses come from the dialog key listener and the toolbar back button. Both go to
 * OnBackPressed, which runs a child-registered custom action first and otherwise pops the child
 * back stack. Back-button visibility is recomputed on each child back-stack change. The dialog
 * cannot be cancelled, and touches outside it are ignored.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Lanmerio.Android.Base;
using Lanmerio.Common.PersonalCabinet.Authorization;
using Google.Android.Material.BottomSheet;
using SoftInput = Android.Views.SoftInput;

namespace Lanmerio.Android.Authorization
{
    class ToolbarContainerFragment : BaseBottomSheetDialogFragment, AndroidX.Fragment.App.FragmentManager.IOnBackStackChangedListener, IDialogInterfaceOnKeyListener, IToolbarContainer, ISignupFragmentContainer
    {
        public const string Tag = nameof(ToolbarContainerFragment);
        
        /// <summary>
        /// View references are set in OnViewCreated and cleared in OnDestroyView.
        /// </summary>
        View _backButton;
        TextView _titleLabel;
        TextView _closeButton;

        bool _isBackButtonVisible;
        /// <summary>
        /// When set, replaces the default back handling entirely.
        /// </summary>
        Action<Unit> _onBack;
        
        protected override int LayoutId => Resource.Layout.layout_toolbar_container;

        public override int Theme => Resource.Style.DialogAppTheme;

        protected override bool FullScreen => true;

        /// <summary>
        /// Counts only the child back stack, not the activity's.
        /// </summary>
        bool HasFragmentsInBackStack => ChildFragmentManager.BackStackEntryCount > 0;
        
        public string Title
        {
            get => _titleLabel.Text;
            set => _titleLabel.Text = value;
        }

        /// <summary>
        /// A null value becomes empty text, and a null or whitespace-only value hides the button;
        /// for example, "  " is assigned as text but the button is hidden.
        /// </summary>
        public string CloseButtonText
        {
            set
            {
                _closeButton.Text = value ?? string.Empty;
                _closeButton.Visibility = Converter.BoolToVisible(!string.IsNullOrWhiteSpace(value));
            }
        }
        
        public View CloseButton => _closeButton;

        public AndroidX.AppCompat.Widget.Toolbar Toolbar { get; set; }

        /// <summary>
        /// Reads and writes the soft input mode of the dialog's window, so it needs the dialog to
        /// exist.
        /// </summary>
        SoftInput InputMode
        {
            get => Dialog.Window.Attributes.SoftInputMode;
            set => Dialog.Window.SetSoftInputMode(value);
        }

        /// <summary>
        /// Only one custom action is held at a time; a new call overwrites the previous one.
        /// Disposing any returned handle clears whichever action is current and rechecks the back
        /// button.
        /// </summary>
        public IDisposable CustomBackAction(Action<Unit> action)
        {
            _onBack = action;
            return Disposable.Create(this, r => r.Reset());

        }

        void Reset()
        {
            _isBackButtonVisible = false;
            _onBack = null;
            CheckBackButtonVisibility();
        }
        
        /// <summary>
        /// true selects AdjustResize and false selects AdjustPan.
        /// </summary>
        public void SetAdjustResizeOrPan(bool resize)
        {
             InputMode = resize ? SoftInput.AdjustResize : SoftInput.AdjustPan;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            
            // With null Arguments the value is -1 and the state stays Auth. Bundle.GetInt returns
            // 0 for a missing key, so a bundle without the key casts 0 to the enum.
            var launchState = Arguments?.GetInt("LaunchState") ?? -1;
            
            var state = LoginActivityLaunchState.Auth;
            if (launchState != -1)
                state = (LoginActivityLaunchState) launchState;

            // With cancelling disabled, the back key is handled only through OnKey.
            Cancelable = false;
            // Registered here and removed in OnDestroy, so it spans the whole fragment lifetime
            // rather than the view's.
            ChildFragmentManager.AddOnBackStackChangedListener(this);
            // After a restore the child manager already holds its fragments, so adding the start
            // screen again would replace them.
            if (savedInstanceState != null)
                return;
            
            switch (state)
            {
                // Onboarding places no child fragment, and a number that matches no case leaves
                // the container empty as well.
                case LoginActivityLaunchState.Onboarding:
                    break;
                case LoginActivityLaunchState.Auth:
                    ChildFragmentManager
                        .Replace<AuthOrRegisterFragment>(Resource.Id.fragment_container, new AuthOrRegisterViewModel.Parameter(AuthOrRegisterViewModel.VisualState.Auth).ToNavBundle())
                        .Commit();
                    break;
                case LoginActivityLaunchState.LoyaltyRolloutCardOptions:
                    ChildFragmentManager
                        .Replace<LoyaltyProgram.LoyaltyRolloutCardOptionsFragment>(Resource.Id.fragment_container, new SignUpViewModel.Parameter(false, false).ToNavBundle())
                        .Commit();
                    break;
                case LoginActivityLaunchState.LoyaltyCardBlocked:
                    ChildFragmentManager
                        .Replace<LoyaltyProgram.LoyaltyCardBlockedFragment>(Resource.Id.fragment_container, null)
                        .Commit();
                    break;
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            ChildFragmentManager.RemoveOnBackStackChangedListener(this);
        }
        
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            Toolbar = view.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            _titleLabel = view.FindViewById<TextView>(Resource.Id.title_label);
            _backButton = view.FindViewById<View>(Resource.Id.back_button);
            _closeButton = view.FindViewById<TextView>(Resource.Id.close_button);

            // Must follow the view lookups because it dereferences _backButton.
            CheckBackButtonVisibility();

            var binding = new EBind.EBinding();
            // The bool result of OnBackPressed is discarded for the toolbar button.
            binding.Add(_backButton, nameof(View.Click), () => OnBackPressed());
            // Close goes back to the auth start screen rather than dismissing the dialog.
            binding.Add(_closeButton, nameof(View.Click), NavigateToStart);
            binding.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }
        
        public override void OnDestroyView()
        {
            base.OnDestroyView();
            _titleLabel = null;
            _backButton = null;
            _closeButton = null;
        }

        public void OnBackStackChanged()
        {
            CheckBackButtonVisibility();
        }

        /// <summary>
        /// Acts only on key-up, so one press triggers one back step; returning false leaves other
        /// keys and key-down to the default handling.
        /// </summary>
        public bool OnKey(IDialogInterface dialog, Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back && e.Action == KeyEventActions.Up)
                return OnBackPressed();
            
            return false;
        }

        /// <summary>
        /// Returns true when back was consumed and false when there is nothing to pop.
        /// </summary>
        bool OnBackPressed()
        {
            if (_onBack != null)
            {
                _onBack(Unit.Default);
                return true;
            }

            if (!HasFragmentsInBackStack)
                return false;
            
            ChildFragmentManager.PopBackStack();
            return true;
        }

        /// <summary>
        /// Pops all child entries and then puts the auth screen in the container without adding it
        /// to the back stack, so afterwards the back button shows only if _isBackButtonVisible is
        /// set.
        /// </summary>
        void NavigateToStart()
        {
            ChildFragmentManager.PopBackStack(null, (int) PopBackStackFlags.Inclusive);
            ChildFragmentManager.Replace<AuthOrRegisterFragment>(Resource.Id.fragment_container, new AuthOrRegisterViewModel.Parameter(AuthOrRegisterViewModel.VisualState.Auth).ToNavBundle())
                .Commit();
        }

        void CheckBackButtonVisibility()
        {
            // Visible when the child back stack is not empty or the flag is set.
            _backButton.Visibility = Converter.BoolToVisible(HasFragmentsInBackStack || _isBackButtonVisible);
        }
        
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // The cast requires the base class to create a BottomSheetDialog.
            var dialog = (BottomSheetDialog)base.OnCreateDialog(savedInstanceState);
            dialog.SetOnKeyListener(this);
            dialog.SetCanceledOnTouchOutside(false);
            
            return dialog;
        }

        public override void OnShow(IDialogInterface dialog)
        {
            base.OnShow(dialog);
            // Adds a LockableBottomSheetCallback built on this sheet's Behavior each time the
            // dialog is shown.
            Behavior.AddBottomSheetCallback(new Common.LockableBottomSheetCallback(Behavior));
        }
    }
}
