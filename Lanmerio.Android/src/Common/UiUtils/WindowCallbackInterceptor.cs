/*
 * Sits between a Window and the callback it already had, so code can observe touch events before
 * normal dispatch without replacing the existing handling. Setup captures the current
 * Window.Callback, installs the wrapper in its place and returns it for subscribing to
 * BeforeDispatchTouchEvent. Every callback method forwards to the captured callback. When there
 * was none, the input dispatch methods fall back to the window's SuperDispatch methods, and the
 * rest return fixed defaults.
 */
using Android.Views;
using System;

namespace Lanmerio.Android.Common.UiUtils
{
    public class WindowCallbackInterceptor : Java.Lang.Object, Window.ICallback
    {
        private readonly Window _window;
        private readonly Window.ICallback _wrappedCallback;

        /// <summary>
        /// The existing callback must be read before Setup replaces it; otherwise the wrapper would
        /// forward to itself.
        /// </summary>
        public WindowCallbackInterceptor(Window window)
        {
            _window = window;
            _wrappedCallback = window.Callback;
        }

        /// <summary>
        /// Raised synchronously before the event reaches the wrapped callback. Handlers cannot
        /// cancel the event, since the handler has no return value.
        /// </summary>
        public event EventHandler<MotionEvent> BeforeDispatchTouchEvent;

        /// <summary>
        /// Calling Setup twice on one window wraps the first wrapper, so handlers on both wrappers
        /// see each touch.
        /// </summary>
        public static WindowCallbackInterceptor Setup(Window window)
        {
            var wrapper = new WindowCallbackInterceptor(window);
            window.Callback = wrapper;
            return wrapper;
        }

        public bool DispatchGenericMotionEvent(MotionEvent e)
        {
            // With no wrapped callback, the event goes straight to the window's view hierarchy
            // through SuperDispatch.
            return _wrappedCallback?.DispatchGenericMotionEvent(e) ?? _window.SuperDispatchGenericMotionEvent(e);
        }

        public bool DispatchKeyEvent(KeyEvent e)
        {
            return _wrappedCallback?.DispatchKeyEvent(e) ?? _window.SuperDispatchKeyEvent(e);
        }

        public bool DispatchKeyShortcutEvent(KeyEvent e)
        {
            return _wrappedCallback?.DispatchKeyShortcutEvent(e) ?? _window.SuperDispatchKeyShortcutEvent(e);
        }

        public bool DispatchPopulateAccessibilityEvent(global::Android.Views.Accessibility.AccessibilityEvent e)
        {
            // No window fallback is used here, so with no wrapped callback the event is reported
            // as not populated.
            return _wrappedCallback?.DispatchPopulateAccessibilityEvent(e) ?? false;
        }

        public bool DispatchTouchEvent(MotionEvent e)
        {
            BeforeDispatchTouchEvent?.Invoke(this, e);
            // Observers run first, then normal dispatch decides whether the touch was consumed.
            return _wrappedCallback?.DispatchTouchEvent(e) ?? _window.SuperDispatchTouchEvent(e);
        }

        public bool DispatchTrackballEvent(MotionEvent e)
        {
            return _wrappedCallback?.DispatchTrackballEvent(e) ?? _window.SuperDispatchTrackballEvent(e);
        }

        public void OnActionModeFinished(ActionMode mode)
        {
            _wrappedCallback?.OnActionModeFinished(mode);
        }

        public void OnActionModeStarted(ActionMode mode)
        {
            _wrappedCallback?.OnActionModeStarted(mode);
        }

        public void OnAttachedToWindow()
        {
            _wrappedCallback?.OnAttachedToWindow();
        }

        public void OnContentChanged()
        {
            _wrappedCallback?.OnContentChanged();
        }

        public bool OnCreatePanelMenu(int featureId, IMenu menu)
        {
            // With no wrapped callback, this and the other panel and menu queries below default to
            // true.
            return _wrappedCallback?.OnCreatePanelMenu(featureId, menu) ?? true;
        }

        public View OnCreatePanelView(int featureId)
        {
            // Returns null when there is no wrapped callback, which lets the system create its
            // default panel view.
            return _wrappedCallback?.OnCreatePanelView(featureId);
        }

        public void OnDetachedFromWindow()
        {
            _wrappedCallback?.OnDetachedFromWindow();
        }

        public bool OnMenuItemSelected(int featureId, IMenuItem item)
        {
            return _wrappedCallback?.OnMenuItemSelected(featureId, item) ?? true;
        }

        public bool OnMenuOpened(int featureId, IMenu menu)
        {
            return _wrappedCallback?.OnMenuOpened(featureId, menu) ?? true;
        }

        public void OnPanelClosed(int featureId, IMenu menu)
        {
            _wrappedCallback?.OnPanelClosed(featureId, menu);
        }

        public bool OnPreparePanel(int featureId, View view, IMenu menu)
        {
            return _wrappedCallback?.OnPreparePanel(featureId, view, menu) ?? true;
        }

        public bool OnSearchRequested()
        {
            return _wrappedCallback?.OnSearchRequested() ?? true;
        }

        public bool OnSearchRequested(SearchEvent searchEvent)
        {
            return _wrappedCallback?.OnSearchRequested(searchEvent) ?? true;
        }

        public void OnWindowAttributesChanged(WindowManagerLayoutParams attrs)
        {
            _wrappedCallback?.OnWindowAttributesChanged(attrs);
        }

        public void OnWindowFocusChanged(bool hasFocus)
        {
            _wrappedCallback?.OnWindowFocusChanged(hasFocus);
        }

        public ActionMode OnWindowStartingActionMode(ActionMode.ICallback callback)
        {
            // A null result lets the system start the action mode in its default way.
            return _wrappedCallback?.OnWindowStartingActionMode(callback);
        }

        public ActionMode OnWindowStartingActionMode(ActionMode.ICallback callback, [global::Android.Runtime.GeneratedEnum] ActionModeType type)
        {
            return _wrappedCallback?.OnWindowStartingActionMode(callback, type);
        }
    }
}
