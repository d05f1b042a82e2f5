/*
 * Extension methods that hide or show the soft keyboard. The two HideKeyboardOnTouchOutside
 * overloads hook into the window's touch dispatch through a WindowCallbackInterceptor. On a
 * finger-up outside a focused view, they clear that view's focus and hide the keyboard, and they
 * unhook their handler when the lifecycle owner is destroyed. The other methods wrap single
 * InputMethodManager calls for a view, context, activity or dialog.
 */
using System.Linq;
using Android.App;
using Android.Views;
using Android.Views.InputMethods;
using Lanmerio.Android.Base;
using Lanmerio.Android.Common.UiUtils;
using Lanmerio.Android.Extensions;
using AndroidX.Lifecycle;
using AndroidX.Fragment.App;
using EBind;

namespace Lanmerio.Android.Common.UiExtensions
{
    public static class KeyboardAutoHideExtensions
    {
        public static void HideKeyboardOnTouchOutside(this global::Android.Views.Window window, View view,
            ILifecycleOwner lifecycleOwner, params View[] exceptions)
        {
            // Reuses an interceptor already installed as the window callback, so several calls add
            // handlers to the same one; otherwise one is set up.
            var windowCallbackInterceptor = window.Callback as WindowCallbackInterceptor ?? WindowCallbackInterceptor.Setup(window);
            EventHandler<MotionEvent> action = (object _, MotionEvent ev) =>
            {
                // Only a finger-up counts, and only while the view holds focus, so drags and
                // presses in progress never dismiss the keyboard.
                if (ev.Action != MotionEventActions.Up || !view.HasFocus)
                {
                    return;
                }

                // Raw coordinates are relative to the screen and are compared with
                // ScreenVisibleRect of the view and of each exception.
                var touchX = (int)ev.RawX;
                var touchY = (int)ev.RawY;

                if (view.ScreenVisibleRect().Contains(touchX, touchY))
                {
                    return;
                }

                // A touch on any exception view, such as a button next to a text field, leaves the
                // focus and the keyboard as they are.
                if (exceptions is not null && exceptions.Select(v => v.ScreenVisibleRect()).Any(r => r.Contains(touchX, touchY)))
                {
                    return;
                }

                // Focus is cleared as well as hiding the keyboard, so the view no longer counts as
                // focused for the next touch.
                view.ClearFocus();

                var inputMethodManager = (InputMethodManager)view.Context.GetSystemService(global::Android.Content.Context.InputMethodService);
                inputMethodManager.HideSoftInputFromWindow(view.WindowToken, 0);
            };

            windowCallbackInterceptor.BeforeDispatchTouchEvent += action;

            // On OnDestroy the observer removes the touch handler and then itself, so neither
            // outlives the lifecycle owner.
            var observer = new LifecycleEventObserver();
            observer.StateChanged += (s, e) =>
            {
                if (e == Lifecycle.Event.OnDestroy)
                {
                    windowCallbackInterceptor.BeforeDispatchTouchEvent -= action;
                    s.Lifecycle.RemoveObserver(observer);
                }
            };

            lifecycleOwner.Lifecycle.AddObserver(observer);
        }

        public static void HideKeyboardOnTouchOutside(this global::Android.Views.Window window,
            ILifecycleOwner lifecycleOwner, params View[] views)
        {
            var windowCallbackInterceptor = window.Callback as WindowCallbackInterceptor ?? WindowCallbackInterceptor.Setup(window);
            // Each listed view is handled on its own, so one touch can unfocus several views. The
            // DisposableDelegate's dispose action removes the handler, and AutoDisposeOnDestroy
            // ties that to the lifecycle owner.
            windowCallbackInterceptor.BeforeDispatchTouchEvent += new DisposableDelegate<EventHandler<MotionEvent>>((object _, MotionEvent ev) =>
            {
                foreach (var view in views)
                {
                    // The event check does not depend on the view, so any event other than a
                    // finger-up skips every view.
                    if (ev.Action != MotionEventActions.Up || !view.HasFocus)
                    {
                        continue;
                    }

                    var touchX = (int)ev.RawX;
                    var touchY = (int)ev.RawY;

                    if (view.ScreenVisibleRect().Contains(touchX, touchY))
                    {
                        continue;
                    }

                    view.ClearFocus();

                    var inputMethodManager = (InputMethodManager)view.Context.GetSystemService(global::Android.Content.Context.InputMethodService);
                    inputMethodManager.HideSoftInputFromWindow(view.WindowToken, 0);
                }
            }, (handler) => windowCallbackInterceptor.BeforeDispatchTouchEvent -= handler).AutoDisposeOnDestroy(lifecycleOwner);
        }

        public static void HideKeyboard(this View view, global::Android.Content.Context context)
        {
            // The null-conditional call makes this do nothing when no manager is returned.
            var imm = InputMethodManager.FromContext(context);
            imm?.HideSoftInputFromWindow(view.WindowToken, 0);
        }

        public static void HideKeyboard(this global::Android.Content.Context context, params View[] views)
        {
            var imm = InputMethodManager.FromContext(context);

            foreach (var view in views)
            {
                imm?.HideSoftInputFromWindow(view.WindowToken, 0);
            }
        }

        /// <summary>
        /// Hides the keyboard of the activity's window, whichever view holds the focus.
        /// </summary>
        public static void HideKeyboard(this Activity activity)
        {
            // When nothing has focus, the decor view's window token still identifies the window
            // whose keyboard is hidden.
            var view = activity.CurrentFocus ?? activity.Window?.DecorView;
            if (view != null)
            {
                InputMethodManager.FromContext(activity)?.HideSoftInputFromWindow(view.WindowToken, 0);
            }
        }

        public static void ShowKeyboard(this View view, global::Android.Content.Context context)
        {
            var imm = InputMethodManager.FromContext(context);

            view.RequestFocus();
            // This toggles, so if the keyboard is already showing the call can hide it instead.
            imm?.ToggleSoftInputFromWindow(view.WindowToken, ShowSoftInputFlags.Implicit, HideSoftInputFlags.NotAlways);
        }

        public static void ShowKeyboardForced(this View view, ShowFlags flags = ShowFlags.Forced)
        {
            view.RequestFocus();
            // The using declaration disposes the managed wrapper once the call is made.
            using var imm = InputMethodManager.FromContext(view.Context);

            // With the default Forced flag, the keyboard stays open until it is explicitly hidden.
            imm.ShowSoftInput(view, flags);
        }

        public static void ToggleKeyboard(this View view, FragmentActivity activity)
        {
            var inputMethodManager = (InputMethodManager)activity.GetSystemService(global::Android.Content.Context.InputMethodService);
            // Forced toggling shows the keyboard when it is hidden and hides it when it is shown.
            inputMethodManager.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.None);
        }

        public static void HideKeyboardInDialog(this Dialog dialog)
        {
            // A dialog has its own window, so the focused view is read from the dialog. Nothing
            // happens when no view is focused.
            var view = dialog.CurrentFocus;
            if (view is not null)
            {
                var inputMethodManager = InputMethodManager.FromContext(dialog.Context);
                inputMethodManager.HideSoftInputFromWindow(view.WindowToken, 0);
            }
        }
    }
}
