/*
 * Shows the app's dialogs, fullscreen screens, snackbars and alerts on whatever activity
 * Platform.CurrentActivity holds. Each entry point first checks the activity's type and silently
 * does nothing when it does not match. The UI work is then posted to the UI thread, and the caller
 * is not blocked. The async alert methods bridge Android dialog callbacks to tasks through a
 * TaskCompletionSource: a button click completes the task with that button, while a cancel or
 * dismiss completes it with null. Snackbars need a host view, which is picked from an explicitly
 * set TopFragmentView, the authorization fragment, the overlay host, or the visible tab, in that
 * order.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using AndroidX.AppCompat.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using DryIoc;
using Java.Lang;
using Lanmerio.Android.Authorization.Login;
using Lanmerio.Android.Base;
using Lanmerio.Android.Common.UiUtils;
using Lanmerio.Android.Controls;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.AppConfigError;
using Lanmerio.Common.Common;
using Lanmerio.Common.PersonalCabinet.Authorization;
using Lanmerio.Common.Vpn;
using Xamarin.Essentials;
using Google.Android.Material.BottomNavigation;
using AsyncAwaitBestPractices;
using AndroidX.Fragment.App;
using Fragment = AndroidX.Fragment.App.Fragment;
using Lanmerio.Android.Vpn;
using Util = Lanmerio.Android.Utils.Util;
using Lanmerio.Android.Utils;
using Android.App;

namespace Lanmerio.Android.Common
{
    public class DroidInfoMessageService : Java.Lang.Object, IInfoMessageService, IDialogInterfaceOnShowListener
    {
        /// <summary>
        /// Set from outside. When non-null, it wins over every lookup in GetSnackbarHostLayout.
        /// </summary>
        public ViewGroup TopFragmentView { get; set; }
        /// <summary>
        /// Passed unchanged to every LanmerioSnackbar created by ShowSnackbar.
        /// </summary>
        public int SnackbarTopMargin { get; set; }

        public void ShowSuccessfulLogin(SuccessfulLoginViewModel.Parameter parameter)
        {
            if (Platform.CurrentActivity is not AppCompatActivity activity)
                return;
            
            // The lambda is async because the fragment manager is awaited through
            // GetSupportFragmentManagerAsync before the dialog is instantiated.
            activity.RunOnUiThread(async () =>
            {
                var dialog = (await activity.GetSupportFragmentManagerAsync())
                    .FragmentFactory
                    .Instantiate<SuccessfulLoginDialogFragment>();

                // A null parameter is replaced by a default instance, so the dialog always
                // receives an arguments bundle.
                if (parameter == null)
                    parameter = new SuccessfulLoginViewModel.Parameter();

                // Arguments carry the parameter as a navigation bundle, which the dialog reads
                // back when it is created.
                dialog.Arguments = parameter.ToNavBundle();
                
                dialog.Show(activity.SupportFragmentManager, null);
            });
        }
        
        public void ShowSuccessfulSignUp(SuccessfulSignUpViewModel.Parameter parameter)
        {
            if (Platform.CurrentActivity is not AppCompatActivity activity)
                return;
            
            activity.RunOnUiThread(() =>
            {
                // Unlike the login dialog, this one uses SupportFragmentManager directly, without
                // awaiting it.
                var dialog = activity.SupportFragmentManager
                    .FragmentFactory
                    .Instantiate<SuccessfulSignUpDialogFragment>();
                dialog.Arguments = parameter.ToNavBundle();
                dialog?.Show(activity.SupportFragmentManager, null);
            });
        }

        /// <summary>
        /// Callers that give no arguments get the common error, closeable, with no follow-up
        /// action.
        /// </summary>
        public void ShowCommonError(FullscreenErrorType errorType = FullscreenErrorType.CommonError, bool closeable = true, Action onNext = null)
        {
            if (Platform.CurrentActivity is not AppCompatActivity activity)
                return;
            
            activity.RunOnUiThread(() =>
            {
                // The fragment is created through the FragmentFactory by its Java class name, so
                // the factory decides how the instance is built.
                var errorDialog =
                    activity.SupportFragmentManager.FragmentFactory.Instantiate(activity.ClassLoader,
                        Class.FromType(typeof(Base.ErrorFullscreenDialogFragment)).Name) as Base.ErrorFullscreenDialogFragment;

                // The onNext callback travels inside the parameter, so the error screen can run it
                // later.
                var parameter = new ErrorFullscreenViewModel.Parameter(errorType, closeable) { OnNext = onNext };
                errorDialog.Arguments = parameter.ToNavBundle();
                
                errorDialog.Show(activity.SupportFragmentManager, errorDialog.Tag);
            });
        }
        
        public void ShowBlockedAccountError()
        {
            if (Platform.CurrentActivity is not AppCompatActivity activity)
                return;
            
            activity.RunOnUiThread(() =>
            {
                var blockedAccountFragment = activity
                    .SupportFragmentManager
                    .FragmentFactory
                    .Instantiate(activity.ClassLoader,
                        Class.FromType(typeof(BlockedAccountFragment)).Name) as BlockedAccountFragment;
                
                // The conditional call means a factory result of a different type is skipped
                // instead of shown.
                blockedAccountFragment?.Show(activity.SupportFragmentManager, null);
            });
        }
        
        public void ShowNotImplementedMessage()
        {
            ShowSnackbar("Будет доступно в следующем обновлении", SnackbarImage.None);
        }

        /// <summary>
        /// A seconds value of 0 keeps LanmerioSnackbar's own duration. Any other value is converted
        /// to milliseconds, e.g. 3 becomes 3000. The message is dropped without notice when no host
        /// layout is found.
        /// </summary>
        public void ShowSnackbar(string message, SnackbarImage image = SnackbarImage.Succesful, int seconds = 0)
        {
            // The host view is looked up on the calling thread, and only creating and showing the
            // snackbar is posted to the main thread.
            var layout = GetSnackbarHostLayout();
            if (layout == null)
                return;

            MainThread.BeginInvokeOnMainThread(() =>
            {
                var snackbar = LanmerioSnackbar.Make(layout, message, image, SnackbarTopMargin);
                // SetDuration takes milliseconds, hence the multiplication by 1000.
                if(seconds != 0)
                    snackbar.SetDuration(seconds * 1000);
                snackbar.Show();
            });
        }

        /// <summary>
        /// Fire-and-forget variant. No result is reported back, and nothing happens unless the
        /// current activity is an AppCompatActivity.
        /// </summary>
        public void ShowAlert(string title, string message, AlertButton[] alertButtons, CancellationToken token, bool isCanceledOnTouchOutside, bool isCanceledOnBack)
        {
            var activity = Platform.CurrentActivity;
            if (activity is AppCompatActivity compatActivity)
            {
                compatActivity.RunOnUiThread(() =>
                {
                    var builder = new AndroidX.AppCompat.App.AlertDialog
                        .Builder(compatActivity);
                    builder.SetTitle(title)
                        .SetMessage(message);
                    foreach (var alertButton in alertButtons)
                    {
                        switch (alertButton.Type)
                        {
                            // Positive buttons take the positive slot, and both Negative and
                            // Normal take the negative slot. A later button for the same slot
                            // replaces the earlier one on the builder. Types not listed in the
                            // switch get no button.
                            case ActionType.Positive:
                                builder.SetPositiveButton(alertButton.Title,
                                    DecorateAlertButtonAction(alertButton.Action));
                                break;
                            case ActionType.Negative:
                            case ActionType.Normal:
                                builder.SetNegativeButton(alertButton.Title,
                                    DecorateAlertButtonAction(alertButton.Action));
                                break;
                        }
                    }

                    var dialog = builder.Create();
                    dialog.SetCanceledOnTouchOutside(isCanceledOnTouchOutside);
                    dialog.SetCancelable(isCanceledOnBack);
                    dialog.Show();

                    // Cancelling the token dismisses the dialog. A token that is already cancelled
                    // runs the callback at once and closes the dialog right after showing it.
                    token.Register(dialog.Dismiss);
                });
            }
        }

        /// <summary>
        /// The task completes with null in four cases: there is no AppCompatActivity, the activity
        /// is finishing, the dialog is cancelled or dismissed without a button, or the token closes
        /// it. A null button array throws before anything is shown.
        /// </summary>
        public Task<AlertButton> ShowAlertAsync(string title, string message, AlertButton[] alertButtons, CancellationToken token = default)
        {
            if (alertButtons == null)
                throw new ArgumentNullException(nameof(alertButtons));
            
            var activity = Platform.CurrentActivity;
            if (activity is AppCompatActivity compatActivity)
            {
                // A finishing activity cannot host a new dialog, so the call returns null at once.
                if (compatActivity.IsFinishing)
                    return Task.FromResult<AlertButton>(null);
                
                var tcs = new TaskCompletionSource<AlertButton>();
                compatActivity.RunOnUiThread(() =>
                {
                    var builder = new AndroidX.AppCompat.App.AlertDialog
                        .Builder(compatActivity);
                    builder.SetTitle(title)
                        .SetMessage(message);

                    foreach (var alertButton in alertButtons)
                    {
                        // Each button's own action runs before the task is completed with that
                        // button. The decorator then dismisses the dialog.
                        var act = DecorateAlertButtonAction(() =>
                        {
                            alertButton.Action?.Invoke();
                            tcs.TrySetResult(alertButton);
                        });

                        switch (alertButton.Type)
                        {
                            case ActionType.Positive:
                                builder.SetPositiveButton(alertButton.Title,
                                    act);
                                break;
                            case ActionType.Negative:
                            case ActionType.Normal:
                                builder.SetNegativeButton(alertButton.Title,
                                    act);
                                break;
                        }
                    }

                    // One listener serves both cancel and dismiss. After a button click it still
                    // fires, but TrySetResult(null) changes nothing because the task already holds
                    // the button.
                    var listener = new DialogInterfaceOnDismissListener(() =>
                    {
                        tcs.TrySetResult(null);
                    });
                    
                    var dialog = builder.Create();
                    dialog.SetOnCancelListener(listener);
                    dialog.SetOnDismissListener(listener);
                    dialog.Show();

                    // Dismissal through the token goes through the dismiss listener and so yields
                    // null.
                    token.Register(dialog.Dismiss);
                });

                return tcs.Task;
            }
            return Task.FromResult<AlertButton>(null);
        }

        /// <summary>
        /// Works like ShowAlertAsync, but adds a single-line text field and returns the typed text
        /// with the clicked button. Cancel, dismiss or no activity yield (null, empty string).
        /// </summary>
        public Task<(AlertButton, string)> ShowTextFieldAlertAsync(string title, string message, AlertButton[] alertButtons, CancellationToken token = default)
        {
            if (alertButtons == null)
                throw new ArgumentNullException(nameof(alertButtons));
            
            var activity = Platform.CurrentActivity;
            if (activity is AppCompatActivity compatActivity)
            {
                var tcs = new TaskCompletionSource<(AlertButton, string)>();

                compatActivity.RunOnUiThread(() =>
                {
                    var builder = new AndroidX.AppCompat.App.AlertDialog
                        .Builder(compatActivity);
                    var editText = new EditText(compatActivity);
                    editText.Hint = "Ваш e-mail";
                    editText.SetSingleLine();
                    
                    // The edit text is wrapped in a FrameLayout so that its 20 dp left and right
                    // margins, converted to pixels, take effect inside the dialog.
                    var container = new FrameLayout(compatActivity);
                    var editTextLayoutParameters = new FrameLayout.LayoutParams(
                        ViewGroup.LayoutParams.MatchParent,
                        ViewGroup.LayoutParams.WrapContent);
                    editTextLayoutParameters.LeftMargin = Util.ConvertDpToPixels(20);
                    editTextLayoutParameters.RightMargin = Util.ConvertDpToPixels(20);
                    editText.LayoutParameters = editTextLayoutParameters;
                    container.AddView(editText);
                    
                    builder.SetTitle(title)
                        .SetMessage(message)
                        .SetView(container);
                    
                    foreach (var alertButton in alertButtons)
                    {
                        var act = DecorateAlertButtonAction(() =>
                        {
                            alertButton.Action?.Invoke();
                            // The text is read at click time, and a null Text becomes an empty
                            // string.
                            tcs.TrySetResult((alertButton, editText.Text ?? string.Empty));
                        });

                        switch (alertButton.Type)
                        {
                            case ActionType.Positive:
                                builder.SetPositiveButton(alertButton.Title,
                                    act);
                                break;
                            case ActionType.Negative:
                            case ActionType.Normal:
                                builder.SetNegativeButton(alertButton.Title,
                                    act);
                                break;
                        }
                    }

                    var listener = new DialogInterfaceOnDismissListener(() =>
                    {
                        tcs.TrySetResult((null, string.Empty));
                    });
                    
                    var dialog = builder.Create();
                    dialog.SetOnCancelListener(listener);
                    dialog.SetOnDismissListener(listener);
                    dialog.Show();

                    token.Register(dialog.Dismiss);
                });

                return tcs.Task;
            }
            return Task.FromResult<(AlertButton, string)>((null, string.Empty));
        }

        /// <summary>
        /// Not supported on Android: it throws whenever it is called.
        /// </summary>
        public Task<AlertButton> ShowActionSheetButtonsAsync(AlertButton[] alertButtons, CancellationToken token = default)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The activity is captured before the delay, so the screen is shown on the activity that
        /// was current when the method was called.
        /// </summary>
        public void ShowMaintenanceScreen(MaintenanceViewModel.Parameter parameter)
        {
            if (Platform.CurrentActivity is not AppCompatActivity activity)
                return;

            Task.Run(async () =>
            {
                // пауза, чтобы убедиться, что activity задано их PersistedValues
                await Task.Delay(500);

                activity.RunOnUiThread(() =>
                {
                    // Any failure while creating or showing the maintenance dialog is swallowed,
                    // so this method never reports an error.
                    try
                    {
                        var maintenance = (MaintenanceDialogFragment)activity.SupportFragmentManager.FragmentFactory.Instantiate(activity.ClassLoader,
                            Class.FromType(typeof(MaintenanceDialogFragment)).Name);
                        maintenance.Arguments = parameter.ToNavBundle();
                        maintenance.Show(activity.SupportFragmentManager, maintenance.Tag);
                    }
                    catch
                    {
                        /*IGNORED*/
                    }
                });
            }).SafeFireAndForget();
        }

        public void ShowVpnScreen(VpnViewModel.Parameter parameter)
        {
            if (Platform.CurrentActivity is not AppCompatActivity activity)
                return;
            
            // The fragment manager is awaited before instantiation, as in ShowSuccessfulLogin.
            activity.RunOnUiThread(async () =>
            {
                var manager = await activity.GetSupportFragmentManagerAsync();
                var dialog =
                    (VpnDialogFragment)manager.FragmentFactory.Instantiate(activity.ClassLoader,
                        Class.FromType(typeof(VpnDialogFragment)).Name);
                dialog.Arguments = parameter.ToNavBundle();
                dialog.Show(activity.SupportFragmentManager, dialog.Tag);
            });
        }

        /// <summary>
        /// Returns the first host found in this priority order: TopFragmentView, the authorization
        /// fragment's view, the overlay host's first child, and the first visible tab child. It
        /// returns null when none exists, which makes ShowSnackbar drop the message.
        /// </summary>
        private ViewGroup GetSnackbarHostLayout()
        {
            if (TopFragmentView != null)
            {
                return TopFragmentView;
            }

            var compatActivity = Platform.CurrentActivity as AppCompatActivity;
            if (compatActivity == null)
                return null;
            
            var dialogView = GetAuthorizationDialogView(compatActivity);
            if (dialogView != null)
                return dialogView;

            var overlayView = GetOverlayView(compatActivity);
            if (overlayView != null)
                return overlayView;
            
            return GetCurrentTabView(compatActivity);
        }

        private ViewGroup GetAuthorizationDialogView(AppCompatActivity activity)
        {
            // The fragment is found by its tag. A missing fragment, a fragment without a view, or
            // a view that is not a ViewGroup all yield null.
            var fragment = activity
                ?.SupportFragmentManager?.FindFragmentByTag("ToolbarContainerFragment")
                as Authorization.ToolbarContainerFragment;
            var view = fragment?.View;
            return view as ViewGroup;
        }
        
        private static ViewGroup GetOverlayView(AppCompatActivity activity)
        {
            var overlayHost = activity.FindViewById<FragmentContainerView>(Resource.Id.overlay_host);
            // Only the first child of the overlay host counts, and an empty host yields null.
            var oldView = overlayHost != null && overlayHost.ChildCount > 0 ? overlayHost.GetChildAt(0) : null;
            return oldView as ViewGroup;
        }
        
        private static ViewGroup GetCurrentTabView(AppCompatActivity activity)
        {
            var container = activity.FindViewById<FragmentContainerView>(Resource.Id.host);
            if (container == null)
            {
                return null;
            }
            // Children are scanned in order and the first visible one is returned. A null child
            // gives a null Visibility and is skipped. A visible child that is not a ViewGroup
            // makes the method return null.
            for (int i = 0; i < container.ChildCount; i++)
            {
                var child = container.GetChildAt(i);
                if (child?.Visibility != ViewStates.Visible) continue;
                return child as ViewGroup;
            }
            return null;
        }

        /// <summary>
        /// Wraps an action as a click handler that runs the action first and then dismisses the
        /// dialog that sent the click. This order lets the async alerts set their result before the
        /// dismiss listener runs.
        /// </summary>
        private EventHandler<DialogClickEventArgs> DecorateAlertButtonAction(Action action)
        {
            return (s, e) =>
            {
                action?.Invoke();
                (s as IDialogInterface)?.Dismiss();
            };
        }
        
        /// <summary>
        /// As a show listener, it turns off all-caps on the negative button of an AppCompat alert
        /// dialog. Any other dialog type is left unchanged.
        /// </summary>
        public void OnShow(IDialogInterface dialog)
        {
            var alert = dialog as AndroidX.AppCompat.App.AlertDialog;
            alert?.GetButton((int)DialogButtonType.Negative)?.SetAllCaps(false);
        }

        /// <summary>
        /// Same as ShowAlertAsync with no cancellation token.
        /// </summary>
        public Task<AlertButton> ShowDialogAsync(string title, string message, AlertButton[] alertButtons)
        {
            return ShowAlertAsync(title, message, alertButtons, default);
        }

        public void ShowHomePage()
        {
            var activity = Platform.CurrentActivity;
            // Only MainActivity has the bottom navigation, so any other activity is skipped.
            if (activity is not MainActivity compatActivity)
                return;

            compatActivity.RunOnUiThread(() =>
            {
                var bottomNavigationView = compatActivity.FindViewById<BottomNavigationView>(Resource.Id.bottomNavigation);
                // Without the bottom navigation view in the layout, nothing is changed.
                if (bottomNavigationView == null)
                    return;
                
                // Не заметил попытки перейти на HomeFragment. Нужно это последовательно сделать дважды.
                bottomNavigationView.SelectedItemId = Resource.Id.navigation_home;
                bottomNavigationView.SelectedItemId = Resource.Id.navigation_home;
            });
        }
    }
}
