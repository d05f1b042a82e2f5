// Stand-in for Android.Views.Window and WindowManager's layout params (Mono.Android): an activity's
// window holds its flags, soft-input mode and bar colours, and a decor view whose content the
// activity's SetContentView fills (inflated through LayoutInflater).
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views.Accessibility;
using Android.Widget;
using Java.Interop;

namespace Android.Views
{
    [Flags]
    public enum WindowManagerFlags
    {
        KeepScreenOn = 128,
        LayoutInScreen = 256,
        LayoutNoLimits = 512,
        Fullscreen = 1024,
        NotTouchable = 16,
        NotFocusable = 8,
        DimBehind = 2,
        Secure = 8192,
        TranslucentStatus = 67108864,
        TranslucentNavigation = 134217728,
        DrawsSystemBarBackgrounds = -2147483648,
    }

    [Flags]
    public enum SoftInput
    {
        StateUnspecified = 0,
        StateUnchanged = 1,
        StateHidden = 2,
        StateAlwaysHidden = 3,
        StateVisible = 4,
        StateAlwaysVisible = 5,
        AdjustUnspecified = 0,
        AdjustResize = 16,
        AdjustPan = 32,
        AdjustNothing = 48,
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        Top = 48,
        Bottom = 80,
        Center = 17,
        FillHorizontal = 7,
        FillVertical = 112,
        Fill = 119,
        Start = 8388611,
        End = 8388613,
    }

    [Register("android/view/WindowManager$LayoutParams", DoNotGenerateAcw = true)]
    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent)
        {
        }

        public WindowManagerFlags Flags { get; set; }

        public SoftInput SoftInputMode { get; set; }

        public GravityFlags Gravity { get; set; }

        public float DimAmount { get; set; }

        public float Alpha { get; set; } = 1f;

        public int WindowAnimations { get; set; }

        public int X { get; set; }

        public int Y { get; set; }
    }

    [Register("android/view/Window", DoNotGenerateAcw = true)]
    public class Window : Java.Lang.Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/view/Window", typeof(Window));

        FrameLayout decorView;

        /// <summary>
        /// Window can be constructed directly here; in Android it is abstract and the system
        /// creates the concrete window.
        /// </summary>
        public Window(Context context)
        {
            Context = context;
        }

        public override JniPeerMembers JniPeerMembers => _members;

        public Context Context { get; }

        public ICallback Callback { get; set; }

        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();

        public int StatusBarColor { get; private set; }

        public int NavigationBarColor { get; private set; }

        public Drawable BackgroundDrawable { get; private set; }

        /// <summary>
        /// The window's root view; the content set by SetContentView is its only child.
        /// </summary>
        public View DecorView => decorView ??= new FrameLayout(Context) { Id = ContentId };

        /// <summary>
        /// Here the decor view itself carries ContentId. In Android the content frame with this id
        /// sits inside the decor view's own layout.
        /// </summary>
        public const int ContentId = 0x01020002;

        public View CurrentFocus => DecorView.FindFocus();

        public void AddFlags(WindowManagerFlags flags) => SetFlags(flags, flags);

        public void ClearFlags(WindowManagerFlags flags) => SetFlags(0, flags);

        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask)
        {
            Attributes.Flags = (Attributes.Flags & ~mask) | (flags & mask);
            Callback?.OnWindowAttributesChanged(Attributes);
        }

        /// <summary>
        /// SetSoftInputMode, SetLayout, SetGravity, SetDimAmount and SetWindowAnimations only store
        /// the value here. Android also reports every change to Callback.OnWindowAttributesChanged,
        /// as SetFlags does here.
        /// </summary>
        public void SetSoftInputMode(SoftInput mode) => Attributes.SoftInputMode = mode;

        public void SetStatusBarColor(Color color) => StatusBarColor = color.ToArgb();

        public void SetNavigationBarColor(Color color) => NavigationBarColor = color.ToArgb();

        public void SetBackgroundDrawable(Drawable drawable) => BackgroundDrawable = drawable;

        public void SetBackgroundDrawableResource(int resId) => BackgroundDrawable = new ResourceDrawable(resId);

        public void SetLayout(int width, int height)
        {
            Attributes.Width = width;
            Attributes.Height = height;
        }

        public void SetGravity(GravityFlags gravity) => Attributes.Gravity = gravity;

        public void SetDimAmount(float amount) => Attributes.DimAmount = amount;

        public void SetWindowAnimations(int resId) => Attributes.WindowAnimations = resId;

        public void SetContentView(int layoutResID)
        {
            var decor = (ViewGroup)DecorView;
            decor.RemoveAllViews();
            LayoutInflater.From(Context).Inflate(layoutResID, decor, true);
            Callback?.OnContentChanged();
        }

        public void SetContentView(View view)
        {
            var decor = (ViewGroup)DecorView;
            decor.RemoveAllViews();
            decor.AddView(view, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            Callback?.OnContentChanged();
        }

        public View FindViewById(int id) => DecorView.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => DecorView.FindViewById<T>(id);

        public bool SuperDispatchTouchEvent(MotionEvent e) => DecorView.DispatchTouchEvent(e);

        public bool SuperDispatchKeyEvent(KeyEvent e) => DecorView.FindFocus()?.DispatchKeyEvent(e) ?? DecorView.DispatchKeyEvent(e);

        /// <summary>
        /// This method and the two after it always return false here, ignoring the event; Android
        /// hands them to the decor view.
        /// </summary>
        public bool SuperDispatchKeyShortcutEvent(KeyEvent e) => false;

        public bool SuperDispatchGenericMotionEvent(MotionEvent e) => false;

        public bool SuperDispatchTrackballEvent(MotionEvent e) => false;

        [Register("android/view/Window$Callback", DoNotGenerateAcw = true)]
        public interface ICallback : IJavaObject
        {
            bool DispatchGenericMotionEvent(MotionEvent e);

            bool DispatchKeyEvent(KeyEvent e);

            bool DispatchKeyShortcutEvent(KeyEvent e);

            bool DispatchPopulateAccessibilityEvent(AccessibilityEvent e);

            bool DispatchTouchEvent(MotionEvent e);

            bool DispatchTrackballEvent(MotionEvent e);

            void OnActionModeFinished(ActionMode mode);

            void OnActionModeStarted(ActionMode mode);

            void OnAttachedToWindow();

            void OnContentChanged();

            bool OnCreatePanelMenu(int featureId, IMenu menu);

            View OnCreatePanelView(int featureId);

            void OnDetachedFromWindow();

            bool OnMenuItemSelected(int featureId, IMenuItem item);

            bool OnMenuOpened(int featureId, IMenu menu);

            void OnPanelClosed(int featureId, IMenu menu);

            bool OnPreparePanel(int featureId, View view, IMenu menu);

            bool OnSearchRequested();

            bool OnSearchRequested(SearchEvent searchEvent);

            void OnWindowAttributesChanged(WindowManagerLayoutParams attrs);

            void OnWindowFocusChanged(bool hasFocus);

            ActionMode OnWindowStartingActionMode(ActionMode.ICallback callback);

            ActionMode OnWindowStartingActionMode(ActionMode.ICallback callback, ActionModeType type);
        }
    }

    [Register("android/view/Display", DoNotGenerateAcw = true)]
    public sealed class Display : Java.Lang.Object
    {
        /// <summary>
        /// The size is fixed at 1080 by 1920 here, whatever the device; Android reports the real
        /// display.
        /// </summary>
        public int Width => 1080;

        public int Height => 1920;

        public void GetSize(Point outSize) => outSize.Set(Width, Height);

        /// <summary>
        /// The whole display's metrics: those the app's resources are laid out for.
        /// </summary>
        public void GetRealMetrics(Android.Util.DisplayMetrics outMetrics) => outMetrics.SetTo(Android.App.AndroidHost.Resources.DisplayMetrics);

        /// <summary>
        /// The metrics of the app's window; the stand-in's window fills the display.
        /// </summary>
        public void GetMetrics(Android.Util.DisplayMetrics outMetrics) => GetRealMetrics(outMetrics);
    }

    [Register("android/view/WindowManager", DoNotGenerateAcw = true)]
    public interface IWindowManager : IJavaObject
    {
        Display DefaultDisplay { get; }
    }
}
