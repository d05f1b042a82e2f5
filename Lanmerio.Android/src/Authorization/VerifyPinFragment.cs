/*
 * Runs the PIN verification screen inside a parent fragment that supplies the toolbar, title and
 * close button. OnCreate subscribes to the view model's navigation commands for the whole fragment
 * lifetime. OnViewCreated wires views, bindings, focus and keyboard handling to the view
 * lifecycle, so they are released each time the view is destroyed and rebuilt with the next view.
 * Most navigation handlers clear the parent's back stack and replace this fragment, so the user
 * cannot return to PIN entry. The phone-not-found and go-back paths keep history instead. The
 * entered PIN reaches the view model both through text-change events and through the OnResult
 * callback.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Content;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using Lanmerio.Android.Base;
using Lanmerio.Android.Controls;
using static Lanmerio.Android.Common.UiExtensions.KeyboardAutoHideExtensions;
using Lanmerio.Android.Controls.PinEntryView;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.LoyaltyProgram;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.PersonalCabinet.Authorization;
using Google.Android.Material.Button;
using VisibilitySwitch;
using AsyncAwaitBestPractices;
using AndroidX.AppCompat.Widget;

namespace Lanmerio.Android.Authorization
{
    internal class VerifyPinFragment : BaseFragment<VerifyPinViewModel>, IOnPinEnteringResultListener
    {
        protected override int LayoutId => Resource.Layout.fragment_verify_pin;

        /// <summary>
        /// The base class calls this lambda with the fragment itself, so the view model is built
        /// from the navigation parameter stored with this fragment.
        /// </summary>
        public VerifyPinFragment(Func<VerifyPinViewModel.Parameter, VerifyPinViewModel> newViewModel)
            : base(thisFragment => newViewModel(thisFragment.RequireNavParam<VerifyPinViewModel.Parameter>()))
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // These subscriptions are owned by the fragment (this), not ViewLifecycleOwner, so
            // navigation keeps working across view recreation. The async handlers are started
            // without being awaited.
            ViewModel.OpenCardRolloutCommand.SafeSubscribe(p => OpenCardRolloutAsync(p).SafeFireAndForget(), this);
            ViewModel.OpenAttachToEmailCommand.SafeSubscribe(OpenAttachToEmail, this);
            ViewModel.OpenAlreadyRegisteredScreenCommand.SafeSubscribe(p => OpenAlreadyRegisteredAsync(p).SafeFireAndForget(), this);
            ViewModel.OpenSupportCommand.SafeSubscribe(OpenSupportBottomSheet, this);
            ViewModel.OpenPhoneNotFoundCommand.SafeSubscribe(p => OpenPhoneNotFoundAsync(p).SafeFireAndForget(), this);
            ViewModel.GoBackCommand.SafeSubscribe(GoBack, this);
            ViewModel.OpenReattachAccountCommand.SafeSubscribe(OpenReattachAccount, this);
            ViewModel.OpenAuthOrRegisterCommand.SafeSubscribe(OpenAuthOrRegister, this);
            ViewModel.OpenCardBlockedCommand.SafeSubscribe(OpenCardBlocked, this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var toolbar = view.FindViewById(Resource.Id.toolbar);
            var toolbarLayout = view.FindViewById(Resource.Id.toolbarLayout_2);
            var header = view.FindViewById<TextView>(Resource.Id.headerTextVeryfiPin);
            var messageLabel = view.FindViewById<HighlightedTextView>(Resource.Id.informationMessageLabel);
            var pinInput = view.FindViewById<PinEntryView>(Resource.Id.pinInput);
            var countDownText = view.FindViewById<TextView>(Resource.Id.countDownText);
            var getPinButton = view.FindViewById<MaterialButton>(Resource.Id.getPinButton);
            var didntReceiveSms = view.FindViewById<TextView>(Resource.Id.didntReceiveSms);

            // The parent fragment must implement IToolbarContainer. Otherwise the cast throws
            // before any view wiring happens.
            var parent = (IToolbarContainer)RequireParentFragment();
            // Registers which views belong to each visual state. SwitchState in the bindings below
            // then selects among them as State changes, with Default as the starting state.
            var visibilitySwitch = new VisibilitySwitch<VerifyPinViewModel.VisualState>(VerifyPinViewModel.VisualState.Default);
            visibilitySwitch.Add(VerifyPinViewModel.VisualState.Default, toolbar);
            visibilitySwitch.Add(VerifyPinViewModel.VisualState.Default, parent.Toolbar);
            visibilitySwitch.Add(VerifyPinViewModel.VisualState.InProgress, toolbarLayout);

            parent.Title = ViewModel.Title;
            parent.CloseButtonText = ViewModel.CloseString;
            // When the view is destroyed, this turns off the parent's adjust-resize/pan mode and
            // clears the close button text. Without it, the parent would keep this screen's
            // settings after navigation.
            Disposable
                .Create(parent, p =>
                {
                    p.SetAdjustResizeOrPan(false);
                    p.CloseButtonText = null;
                })
                .AutoDisposeOnDestroy(ViewLifecycleOwner);

            // StartWith pushes the current state at once, so the parent's soft-input mode is right
            // before the first change. Resize/pan is enabled only while State is Default.
            ViewModel.OnPropertyChanges(x => x.State)
                .StartWith(ViewModel.State)
                .SafeSubscribe(
                    s => parent.SetAdjustResizeOrPan(s == VerifyPinViewModel.VisualState.Default),
                    ViewLifecycleOwner);

            pinInput.Placeholder = ViewModel.PinHint;
            pinInput.ResultListener = this;
            // Every text edit is forwarded to the view model, with null text sent as an empty
            // string. The handler is removed when the view is destroyed, so it never fires against
            // a dead view.
            pinInput.InputField.TextChanged += new EBind.DisposableDelegate<EventHandler<TextChangedEventArgs>>(
                    (sender, args) => ViewModel.PinTextChangedCommand.Trigger(args.Text?.ToString() ?? string.Empty),
                    handler => pinInput.InputField.TextChanged -= handler)
                .AutoDisposeOnDestroy(ViewLifecycleOwner);

            // Lambdas using == are one-way bindings from a view model property to a view property.
            // The three-item entries connect a view's Click event to a view model command or
            // handler. All bindings are disposed together when the view is destroyed.
            var bindings = new EBind.EBinding
            {
                () => visibilitySwitch.SwitchState(ViewModel.State),
                () => messageLabel.AttributedText == ViewModel.VerificationLabel,
                { getPinButton, nameof(getPinButton.Click), ViewModel.RequestPin },
                { didntReceiveSms, nameof(didntReceiveSms.Click), ViewModel.OnDidntReceiveSmsClicked },
                { parent.CloseButton, nameof(parent.CloseButton.Click), ViewModel.CloseClickedAnalytics },
                () => header.Text == ViewModel.Header,
                () => getPinButton.Visibility == ViewModel.CanRequestPin.BoolToVisible(),
                () => countDownText.Visibility == (!ViewModel.CanRequestPin).BoolToVisible(),
                () => countDownText.Text == ViewModel.PinRequestCountDown,
                () => getPinButton.Text == ViewModel.RequestCodeButtonTitle,
                () => getPinButton.Enabled == ViewModel.CanRequestPin,
                () => didntReceiveSms.Text == ViewModel.UserCantEnter,
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            pinInput.Click += new EBind.DisposableDelegate<EventHandler>(
                    (sender, args) => ViewModel.OnCodeFieldClicked(),
                    handler => pinInput.Click -= handler)
                .AutoDisposeOnDestroy(ViewLifecycleOwner);

            var activity = RequireActivity();
            // Entering Default moves focus to the PIN field, and entering InProgress hides the
            // keyboard. Any other state leaves focus and keyboard unchanged. The current state is
            // applied immediately through StartWith.
            ViewModel.OnPropertyChanges(x => x.State)
                .StartWith(ViewModel.State)
                .SafeSubscribe(
                    state =>
                    {
                        switch (state)
                        {
                            case VerifyPinViewModel.VisualState.Default:
                            {
                                pinInput.RequestFocus();
                                break;
                            }
                            case VerifyPinViewModel.VisualState.InProgress:
                            {
                                pinInput.HideKeyboard(activity);
                                break;
                            }
                        }
                    },
                    ViewLifecycleOwner);

            // Hides the keyboard when the view lifecycle reaches OnDestroy, so it does not stay
            // open over the next screen.
            ViewLifecycleOwner
                .LaunchWhen(activity.HideKeyboard, Lifecycle.Event.OnDestroy);

            // Clears the PIN field whenever the view model asks for a reset. The subscription ends
            // with the view.
            ViewModel.ResetPinCommand.SafeSubscribe(a => pinInput.Reset(), ViewLifecycleOwner);
        }

        /// <summary>
        /// PopBackStack(null, PopBackStackInclusive) removes every back-stack entry, and then this
        /// fragment is replaced by the rollout screen with the parameter as its arguments.
        /// CommitAllowingStateLoss does not throw if state was already saved, but the transaction
        /// may then be lost on restore.
        /// </summary>
        private async Task OpenCardRolloutAsync(SignUpViewModel.Parameter parameter)
        {
            var manager = await this.GetParentFragmentManagerAsync();
            manager.PopBackStack(null, FragmentManager.PopBackStackInclusive);

            manager
                .BeginTransaction()
                .Replace<LoyaltyRolloutCardOptionsFragment>(this,
                    parameter.ToNavBundle())
                .CommitAllowingStateLoss();
        }

        /// <summary>
        /// Follows the same clear-and-replace pattern, but uses ParentFragmentManager directly
        /// without awaiting it and passes no arguments.
        /// </summary>
        private void OpenCardBlocked(Unit unit)
        {
            ParentFragmentManager.PopBackStack(null, FragmentManager.PopBackStackInclusive);

            ParentFragmentManager
                .BeginTransaction()
                .Replace<LoyaltyCardBlockedFragment>(this)
                .CommitAllowingStateLoss();
        }

        private void OpenAttachToEmail(Unit args)
        {
            ParentFragmentManager.PopBackStack(null, FragmentManager.PopBackStackInclusive);

            ParentFragmentManager
                .BeginTransaction()
                .Replace<AttachToEmailFragment>(this)
                .CommitAllowingStateLoss();
        }

        private async Task OpenAlreadyRegisteredAsync(AlreadyRegisteredViewModel.Parameter parameter)
        {
            var manager = await this.GetParentFragmentManagerAsync();
            manager.PopBackStack(null, FragmentManager.PopBackStackInclusive);

            manager
                .BeginTransaction()
                .Replace<AlreadyRegisteredFragment>(this, parameter.ToNavBundle())
                .CommitAllowingStateLoss();
        }

        /// <summary>
        /// Clears the whole back stack and then replaces this fragment with the reattach screen,
        /// passing the parameter as navigation arguments.
        /// </summary>
        private void OpenReattachAccount(ReattachAccountViewModel.Parameter parameter)
        {
            ParentFragmentManager.PopBackStack(null, FragmentManager.PopBackStackInclusive);
            ParentFragmentManager
                .BeginTransaction()
                .Replace<ReattachAccountFragment>(this, parameter.ToNavBundle())
                .CommitAllowingStateLoss();
        }

        /// <summary>
        /// Unlike the other handlers, this pops only the top entry and adds the new screen to the
        /// back stack, so Back can leave it. It uses Commit, which throws if state has already been
        /// saved.
        /// </summary>
        private async Task OpenPhoneNotFoundAsync(PhoneNotFoundViewModel.Parameter parameter)
        {
            var manager = await this.GetParentFragmentManagerAsync();
            manager.PopBackStack();

            manager
                .BeginTransaction()
                .Replace<PhoneNotFoundFragment>(this, parameter.ToNavBundle())
                .AddToBackStack(null)
                .Commit();
        }

        /// <summary>
        /// The bottom sheet is shown on the activity's fragment manager rather than the parent's,
        /// and it is created through that manager's FragmentFactory with the parameter as its
        /// arguments.
        /// </summary>
        private void OpenSupportBottomSheet(DidntReceiveSmsViewModel.Parameter parameter)
        {
            var activity = RequireActivity();
            FragmentManager fragmentManager = activity.SupportFragmentManager;
            var bottomSheet = fragmentManager.FragmentFactory.Instantiate<DidntReceiveSmsBottomSheet>();
            bottomSheet.Arguments = parameter.ToNavBundle();
            bottomSheet.Show(fragmentManager, null);
        }

        /// <summary>
        /// Clears the back stack like the other handlers but uses plain Commit, so it throws if it
        /// runs after state has been saved.
        /// </summary>
        private void OpenAuthOrRegister(AuthOrRegisterViewModel.Parameter parameter)
        {
            ParentFragmentManager.PopBackStack(null, FragmentManager.PopBackStackInclusive);

            ParentFragmentManager
                .BeginTransaction()
                .Replace<AuthOrRegisterFragment>(this, parameter.ToNavBundle())
                .Commit();
        }

        private void GoBack(Unit unit)
        {
            ParentFragmentManager.PopBackStack();
        }

        /// <summary>
        /// PinEntryView calls this because OnViewCreated registers the fragment as its
        /// ResultListener. The reported PIN is written straight into the view model's PinText.
        /// </summary>
        void IOnPinEnteringResultListener.OnResult(string result)
        {
            ViewModel.PinText = result;
        }
    }
}
