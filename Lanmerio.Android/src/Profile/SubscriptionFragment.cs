/*
 * Shows the user's communication subscriptions as a list of toggles, with loading and error
 * layouts and a message panel about e-receipts. OnViewCreated sets up a recycler adapter whose
 * item type picks one of two cell layouts, a visibility switch driven by the view model state, and
 * bindings for the error texts and buttons. Each row's bindings and handlers are added to the
 * disposable the adapter passes in for that bind. While the view model is locked, back presses and
 * the toolbar button do not navigate and row switches are disabled. E-receipt rows branch on
 * whether the user has an email, and the row whose type id is 3 can open a dialog leading to the
 * app's notification settings.
 */
using System;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Profile;
using Lanmerio.Common.PersonalCabinet;

using System.Reactive.Linq;
using Android.Widget;
using AndroidX.Activity;
using System.Reactive.Disposables;
using AndroidX.AppCompat.Widget;
using Lanmerio.Common.Helpers;
using AndroidX.Core.App;
using Button = Android.Widget.Button;

namespace Lanmerio.Android.Profile
{
    internal class SubscriptionFragment : BaseToolbarFragment<SubscriptionViewModel>
    {
        /// <summary>
        /// Enabled only while the view model is locked, so it swallows back presses in that state
        /// and leaves them to default handling otherwise.
        /// </summary>
        private OnBackPressedCallback? _backPressCallback;
        /// <summary>
        /// Shared by every row's info icon, so all icons toggle the same panel; it is set in
        /// OnViewCreated, before any row can be bound.
        /// </summary>
        private View? _messageView;
        private IUserContext? _userContext;

        public SubscriptionFragment(Func<Fragment, SubscriptionViewModel> newViewModel, IUserContext userContext) : base(newViewModel)
        {
            _userContext = userContext;
        }

        protected override int LayoutId => Resource.Layout.SubscriptionLayout;

        protected override bool HasNavigationButton() => true;

        public override void OnCreate(global::Android.OS.Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Routing the back press through OnNavigationButtonClick makes both the system back
            // and the toolbar button go through the same lock check.
            _backPressCallback = RequireActivity().OnBackPressedDispatcher.AddCallback(this, OnNavigationButtonClick);

            // Example: IsLocked becomes true, the callback is enabled and OnNavigationButtonClick
            // returns without navigating; IsLocked becomes false, the callback is disabled and the
            // dispatcher falls through. ObserveOn keeps the Enabled update on the main thread.
            ViewModel.OnPropertyChanges(x => x.IsLocked).ObserveOn(MainThread.Scheduler).Subscribe(l => _backPressCallback.Enabled = l).AutoDispose(this, Lifecycle.Event.OnDestroy);;
        }

        public override void OnViewCreated(global::Android.Views.View? view, global::Android.OS.Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var recycler = view.FindViewById<RecyclerView>(Resource.Id.recycler);
            var contentLayout = view.RequireView<ViewGroup>(Resource.Id.contentLayout);
            var errorLayout = view.RequireView<ConstraintLayout>(Resource.Id.errorLayout);
            var loadingLayout = view.RequireView<FrameLayout>(Resource.Id.loadingLayout);
            var errorTitle = view.FindViewById<TextView>(Resource.Id.errorTitle);
            var errorMessage = view.FindViewById<TextView>(Resource.Id.errorMessage);
            var errorButton = view.FindViewById<AppCompatButton>(Resource.Id.errorButton);
            // The info button is searched inside the error layout, not the whole view.
            var infoButton = errorLayout.RequireView<Button>(Resource.Id.infoButton);
            _messageView = view.FindViewById(Resource.Id.messageContainer);
            var messageText = view.FindViewById<TextView>(Resource.Id.messageText);
            messageText.Text = "Электронные чеки будут приходить на указанный адрес почты";
            messageText.Visibility = ViewStates.Visible;
            // Fixed mid-gray text color with red, green and blue all at 113.
            messageText.SetTextColor(new global::Android.Graphics.Color(113, 113, 113));

            // The item view type returned by GetItemViewTypeDelegate is a layout resource id,
            // which CreateViewHolderDelegate receives as cellLayoutId and inflates directly.
            var subscriptionsAdapter = new ObservableRecyclerAdapter<SubscriptionItemViewModel, CachingViewHolder>()
            {
                CreateViewHolderDelegate = CreateViewHolderDelegate,
                GetItemViewTypeDelegate = GetItemViewTypeDelegate,
                BindViewHolderDelegate = OnBindSubscription,
            };

            recycler.SetAdapter(subscriptionsAdapter);

            errorButton.Text = ViewModel.ErrorButtonText;

            // Each visual state maps to one layout, starting from the view model's current state.
            var viewSwitch = new VisibilitySwitch.VisibilitySwitch<SubscriptionViewModel.VisualState>(ViewModel.State)
            {
                {SubscriptionViewModel.VisualState.Default, contentLayout},
                {SubscriptionViewModel.VisualState.InProgress, loadingLayout},
                {SubscriptionViewModel.VisualState.Error, errorLayout}
            };

            ToolbarTitle = ViewModel.Title;

            // The first entry reruns SwitchState when the state changes, the equality entries keep
            // view properties in step with the view model, and the brace entries attach the given
            // action to each button's Click event.
            var binder = new EBind.EBinding
            {
                () => viewSwitch.SwitchState(ViewModel.State),
                () => errorTitle.Text == ViewModel.ErrorTitle,
                () => errorMessage.Text == ViewModel.ErrorMessage,
                () => subscriptionsAdapter.DataSource == ViewModel.Subscriptions,
                { errorButton, nameof(errorButton.Click), ViewModel.OnRetry },
                { infoButton, nameof(infoButton.Click), () => Show<LoyaltyProgram.LoyaltyCardPdf417PortraitFragment>() }
            };

            // Tied to the view lifecycle owner because these views are recreated with each new
            // fragment view, while the fragment itself may live on.
            binder.AutoDisposeOnDestroy(ViewLifecycleOwner);

            ToolbarTitle = ViewModel.Title;
        }

        protected override void OnNavigationButtonClick()
        {
            // Ignored while locked so navigation cannot leave the screen mid-operation on the
            // subscriptions.
            if (ViewModel.IsLocked)
                return;

            base.OnNavigationButtonClick();
        }
        
        private CachingViewHolder CreateViewHolderDelegate(ViewGroup recyclerView, int cellLayoutId)
        {
            // attachToRoot is false because the RecyclerView attaches item views itself.
            var view = LayoutInflater.Inflate(cellLayoutId, recyclerView, false);
            return new CachingViewHolder(view);
        }

        private int GetItemViewTypeDelegate(int position)
        {
            // Indexes ViewModel.Subscriptions directly, which matches the rows only because the
            // adapter's DataSource is bound to that same list.
            var item = ViewModel.Subscriptions[position];

            // Any other view type throws, so a new SubscriptionViewType needs both a layout here
            // and a bind branch in OnBindSubscription.
            return item.ViewType switch
            {
                SubscriptionViewType.Default => Resource.Layout.SubscriptionDefaultListItem,
                SubscriptionViewType.EReceipt => Resource.Layout.SubscriptionEmailListItem,
                _ => throw new NotImplementedException($"Cannot resolve any cell layout id for {item.ViewType} type")
            };
        }

        private void OnBindSubscription(CachingViewHolder viewHolder, SubscriptionItemViewModel item, int position, CompositeDisposable disposable)
        {
            // Types other than these two get no binding at all.
            if (item.ViewType == SubscriptionViewType.Default)
            {
                BindDefaultListItem(viewHolder, item, position, disposable);
            }
            else if (item.ViewType == SubscriptionViewType.EReceipt)
            {
                BindEmailListItem(viewHolder, item, position, disposable);
            }
        }

        private void BindDefaultListItem(CachingViewHolder viewHolder, SubscriptionItemViewModel item, int position, CompositeDisposable disposable)
        {
            var title = viewHolder.FindCachedView<TextView>(Resource.Id.title);
            var subSwitch = viewHolder.FindCachedView<Switch>(Resource.Id.subSwitch);
            title.Text = item.CommType.Title;
            // The switch follows the item's Enabled value and is disabled while the view model is
            // locked.
            var binder = new EBind.EBinding
            {
                () => subSwitch.Checked == item.Enabled,
                () => subSwitch.Enabled == !ViewModel.IsLocked
            };

            // Adding to the per-bind disposable ends these bindings when the adapter disposes it,
            // so a recycled holder does not keep the old item's bindings.
            binder.AddTo(disposable);

            // DisposableDelegate attaches the handler now and removes it through the given lambda
            // on dispose, so rebinding a holder does not stack handlers; false means no forced-off
            // flag is passed to the view model.
            subSwitch.CheckedChange += new EBind.DisposableDelegate<EventHandler<CompoundButton.CheckedChangeEventArgs>>(
                (object? sender, CompoundButton.CheckedChangeEventArgs args) =>
                {
                    ViewModel.OnSwitchSubscription(item, args.IsChecked, false);
                },
                d => subSwitch.CheckedChange -= d).AddTo(disposable);
        }
        
        private void BindEmailListItem(CachingViewHolder viewHolder, SubscriptionItemViewModel item, int position, CompositeDisposable disposable)
        {
            var emailSectionWithoutEmail = viewHolder.FindCachedView<ConstraintLayout>(Resource.Id.emailSectionWithoutEmail);
            var emailSectionWithEmail = viewHolder.FindCachedView<ConstraintLayout>(Resource.Id.emailSectionWithEmail);
            // Exactly one of the two sections is visible, chosen by HasUserEmail.
            emailSectionWithoutEmail.Visibility = (!ViewModel.HasUserEmail).BoolToVisible();
            emailSectionWithEmail.Visibility = ViewModel.HasUserEmail.BoolToVisible();

            if (ViewModel.HasUserEmail) {
                BindEmailListItemWithEmail(viewHolder, item, position, disposable);
            } else
            {
                BindEmailListItemWithoutEmail(viewHolder, item, position, disposable);
            }
        }

        private void BindEmailListItemWithEmail(CachingViewHolder viewHolder, SubscriptionItemViewModel item, int position, CompositeDisposable disposable)
        {
            TextView title = viewHolder.FindCachedView<TextView>(Resource.Id.title);
            Switch subSwitch = viewHolder.FindCachedView<Switch>(Resource.Id.subSwitch);
            title.Text = item.CommType.Title;

            // Only the type with id 3 is affected by the app's notification setting.
            var isEmailSubscription = item.CommType.Id == 3;
            // Read once at bind time, so a later change in system settings takes effect only when
            // the row is bound again.
            var notificationSettingsDisabled = !NotificationManagerCompat.From(Context).AreNotificationsEnabled();
            
            // True only when both hold. Example: id 3, item.Enabled true and notifications off
            // gives true, so the switch shows off below.
            var needDisableValue = isEmailSubscription && notificationSettingsDisabled;

            // Set before any handler is attached, so this assignment does not call
            // OnSwitchSubscription or ShowDialog.
            subSwitch.Checked = item.Enabled && !needDisableValue;

            subSwitch.CheckedChange += new EBind.DisposableDelegate<EventHandler<CompoundButton.CheckedChangeEventArgs>>(
                (object? sender, CompoundButton.CheckedChangeEventArgs args) =>
                {
                    // Passes the bind-time flag, so the view model learns the switch change
                    // happened while the value was being forced off.
                    ViewModel.OnSwitchSubscription(item, args.IsChecked, needDisableValue);
                },
                d => subSwitch.CheckedChange -= d).AddTo(disposable);

            subSwitch.CheckedChange += new EBind.DisposableDelegate<EventHandler<CompoundButton.CheckedChangeEventArgs>>(
                (object? sender, CompoundButton.CheckedChangeEventArgs args) =>
                {
                    // Runs on every change, but ShowDialog returns at once unless the row is id 3
                    // and notifications were off at bind time.
                    ShowDialog(item, notificationSettingsDisabled);
                },
                d => subSwitch.CheckedChange -= d).AddTo(disposable);

            var subscriptionIcon = viewHolder.FindCachedView<ImageView>(Resource.Id.infoIconEmail);
            var bin = viewHolder.FindCachedView<ImageView>(Resource.Id.changeEmail);
            var email = viewHolder.FindCachedView<TextView>(Resource.Id.email);
            var changeButton = viewHolder.FindCachedView<TextView>(Resource.Id.changeButton);
            changeButton.Text = item.ChangeEmailButton;
            // This binding keeps the switch off while notifications are blocked, and at bind time it
            // matches the value already set above, so it does not raise the handlers.
            var binder = new EBind.EBinding
            {
                () => subSwitch.Checked == (item.Enabled && !needDisableValue),
                () => subSwitch.Enabled == !ViewModel.IsLocked,
                () => email.Text == item.Email,
                { changeButton, nameof(changeButton.Click), () => ViewModel.OnChangeEmailClicked() },
                { subscriptionIcon, nameof(subscriptionIcon.Click), () =>
                {
                    // Flips the shared message panel between visible and hidden on each tap.
                    _messageView.Visibility = (!_messageView.Visibility.VisibilityToBool()).BoolToVisible();
                } }
            };

            binder.AddTo(disposable);
        }

        /// <summary>
        /// Returns early for every other row; otherwise it waits for the view model's confirmation
        /// and opens notification settings only when the user agrees.
        /// </summary>
        private async void ShowDialog(SubscriptionItemViewModel item, bool notificationSettingsDisabled)
        {
            var isEmailSubscription = item.CommType.Id == 3;

            if (!(isEmailSubscription && notificationSettingsDisabled))
                return;

            var isUserAgreed = await ViewModel.GetIsUserAgreedToPerformAnActionAsync();

            if (isUserAgreed)
            {
                GoToSettings();
            }
        }

        private void BindEmailListItemWithoutEmail(CachingViewHolder viewHolder, SubscriptionItemViewModel item, int position, CompositeDisposable disposable)
        {
            // This section uses its own view ids, separate from those of the section with an
            // email.
            TextView title = viewHolder.FindCachedView<TextView>(Resource.Id.titleEmailEmpty);
            Switch subSwitch = viewHolder.FindCachedView<Switch>(Resource.Id.subSwitchEmpty);
            title.Text = item.CommType.Title;

            // A row without an email never passes the notification flag, so it never forces the
            // switch off or shows the dialog. The switch is set before the handler is attached, so
            // binding does not raise it.
            subSwitch.Checked = item.Enabled;
            subSwitch.CheckedChange += new EBind.DisposableDelegate<EventHandler<CompoundButton.CheckedChangeEventArgs>>(
                (object? sender, CompoundButton.CheckedChangeEventArgs args) =>
                {
                    ViewModel.OnSwitchSubscription(item, args.IsChecked, false);
                },
                d => subSwitch.CheckedChange -= d).AddTo(disposable);


            // Only an info icon here; there is no email text or change button without an email.
            var subscriptionIcon = viewHolder.FindCachedView<ImageView>(Resource.Id.infoIconEmailEmpty);
            var binder = new EBind.EBinding
            {
                () => subSwitch.Checked == item.Enabled,
                () => subSwitch.Enabled == !ViewModel.IsLocked,
                { subscriptionIcon, nameof(subscriptionIcon.Click), () =>
                {
                    // Same toggle of the shared message panel as in the section with an email.
                    _messageView.Visibility = (!_messageView.Visibility.VisibilityToBool()).BoolToVisible();
                } }
            };

            binder.AddTo(disposable);
        }

        private void GoToSettings()
        {
            // Opens the system notification settings screen for this app; NewTask is set for
            // starting the activity from this context.
            var intent = new global::Android.Content.Intent(global::Android.Provider.Settings.ActionAppNotificationSettings);
            intent.AddFlags(global::Android.Content.ActivityFlags.NewTask);
            // The package name tells the settings screen which app to show.
            intent.PutExtra(global::Android.Provider.Settings.ExtraAppPackage, Context.PackageName);
            intent.PutExtra(global::Android.Provider.Settings.ExtraChannelId, Context.ApplicationInfo.Uid);
            StartActivity(intent);
        }
    }
}
