// Stand-in for Android.Views.View (Mono.Android): the base of every view. It keeps its state (id,
// visibility, enabled, selected, tag, layout params, padding) and raises its C# events when the code,
// a test or the example acts on it (PerformClick, PerformLongClick, DispatchTouchEvent, RequestFocus);
// a tap on a view not shown (it or a parent not visible, or its tree in no window) does nothing.
// Nothing is drawn or measured.
using System;
using System.Collections.Generic;
using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Java.Interop;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    public enum LayerType
    {
        None = 0,
        Software = 1,
        Hardware = 2,
    }

    public enum FocusSearchDirection
    {
        Backward = 1,
        Forward = 2,
        Left = 17,
        Up = 33,
        Right = 66,
        Down = 130,
    }

    [Flags]
    public enum SystemUiFlags
    {
        Visible = 0,
        LowProfile = 1,
        HideNavigation = 2,
        Fullscreen = 4,
        LightNavigationBar = 16,
        LayoutStable = 256,
        LayoutHideNavigation = 512,
        LayoutFullscreen = 1024,
        Immersive = 2048,
        ImmersiveSticky = 4096,
        LightStatusBar = 8192,
    }

    [Flags]
    public enum StatusBarVisibility
    {
        Visible = 0,
        Hidden = 1,
    }

    [Register("android/view/ViewParent", DoNotGenerateAcw = true)]
    public interface IViewParent : IJavaObject
    {
        IViewParent Parent { get; }

        void RequestLayout();

        void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
    }

    [Register("android/view/View", DoNotGenerateAcw = true)]
    public class View : Java.Lang.Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/view/View", typeof(View));

        public const int NoId = -1;

        public static readonly Property ScaleXs = new Property("scaleX");
        public static readonly Property ScaleYs = new Property("scaleY");
        public static readonly Property Alphas = new Property("alpha");
        public static readonly Property TranslationXs = new Property("translationX");
        public static readonly Property TranslationYs = new Property("translationY");

        IOnClickListener clickListener;
        IOnLongClickListener longClickListener;
        IOnTouchListener touchListener;
        IOnKeyListener keyListener;
        IOnFocusChangeListener focusChangeListener;
        ViewStates visibility;
        bool focused;
        ViewTreeObserver viewTreeObserver;
        readonly Dictionary<int, Java.Lang.Object> keyedTags = new Dictionary<int, Java.Lang.Object>();

        public View(Context context) : this(context, null)
        {
        }

        public View(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
        {
            Context = context;
            Enabled = true;
            Alpha = 1f;
            ScaleX = 1f;
            ScaleY = 1f;
            if (attrs != null)
                ApplyAttributes(attrs);
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Enabled = true;
            Alpha = 1f;
            ScaleX = 1f;
            ScaleY = 1f;
        }

        public override JniPeerMembers JniPeerMembers => _members;

        public Context Context { get; private set; }

        public virtual int Id { get; set; } = NoId;

        public virtual ViewStates Visibility
        {
            get => visibility;
            set
            {
                if (visibility == value)
                    return;
                visibility = value;
                OnVisibilityChanged(this, value);
            }
        }

        public bool IsShown
        {
            get
            {
                for (View view = this; ; view = (View)view.Parent)
                {
                    if (view.Visibility != ViewStates.Visible || view.Parent == null)
                        return false;
                    if (view.Parent is not View)
                        return true; // the root of a window's tree
                }
            }
        }

        public virtual bool Enabled { get; set; }

        public virtual bool Selected { get; set; }

        public virtual bool Activated { get; set; }

        public bool Clickable { get; set; }

        public bool LongClickable { get; set; }

        public bool Focusable { get; set; }

        public bool FocusableInTouchMode { get; set; }

        public bool HapticFeedbackEnabled { get; set; }

        public bool SoundEffectsEnabled { get; set; }

        public bool KeepScreenOn { get; set; }

        public bool VerticalScrollBarEnabled { get; set; } = true;

        public bool HorizontalScrollBarEnabled { get; set; } = true;

        public bool NestedScrollingEnabled { get; set; }

        public bool ClipToOutline { get; set; }

        public ViewOutlineProvider? OutlineProvider { get; set; }

        public float Alpha { get; set; }

        public float ScaleX { get; set; }

        public float ScaleY { get; set; }

        public float TranslationX { get; set; }

        public float TranslationY { get; set; }

        public float TranslationZ { get; set; }

        public float Rotation { get; set; }

        public float Elevation { get; set; }

        public float PivotX { get; set; }

        public float PivotY { get; set; }

        public float GetX() => Left + TranslationX;

        public float GetY() => Top + TranslationY;

        public void SetX(float x) => TranslationX = x - Left;

        public void SetY(float y) => TranslationY = y - Top;

        public Java.Lang.Object Tag { get; set; }

        public string ContentDescription { get; set; }

        public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }

        public IViewParent Parent { get; internal set; }

        public View RootView
        {
            get
            {
                var view = this;
                while (view.Parent is View parent)
                    view = parent;
                return view;
            }
        }

        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        protected virtual float TopFadingEdgeStrength => 0f;

        protected virtual float BottomFadingEdgeStrength => 0f;

        public int Bottom { get; set; }

        public int Width => Right - Left;

        public int Height => Bottom - Top;

        public int MeasuredWidth { get; private set; }

        public int MeasuredHeight { get; private set; }

        public int MinimumHeight { get; set; }

        public int MinimumWidth { get; set; }

        public int PaddingLeft { get; private set; }

        public int PaddingTop { get; private set; }

        public int PaddingRight { get; private set; }

        public int PaddingBottom { get; private set; }

        /// <summary>
        /// Only left-to-right is handled: start is always the left padding and end the right, and
        /// SetPaddingRelative sets them that way. Android swaps them in a right-to-left layout.
        /// </summary>
        public int PaddingStart => PaddingLeft;

        public int PaddingEnd => PaddingRight;

        public int ScrollX { get; set; }

        public int ScrollY { get; set; }

        public virtual Drawable Background { get; set; }

        public StatusBarVisibility SystemUiVisibility { get; set; }

        public LayerType LayerType { get; private set; }

        /// <summary>
        /// Here HasFocus is true only for the focused view itself. Android's HasFocus is also true
        /// for a view whose descendant has focus.
        /// </summary>
        public bool HasFocus => focused;

        public bool IsFocused => focused;

        /// <summary>
        /// Any view with a parent counts as attached, even inside a ViewGroup that is in no window.
        /// Android counts a view as attached only while its tree is in a window.
        /// </summary>
        public bool IsAttachedToWindow => Parent != null;

        /// <summary>
        /// No layout editor runs here.
        /// </summary>
        public bool IsInEditMode => false;

        /// <summary>
        /// This is always true, whereas Android reports false until the view's first layout.
        /// </summary>
        public bool IsLaidOut => true;

        /// <summary>
        /// Each view makes its own token when built, so two views in one window have different
        /// tokens. Android gives every view in a window the window's token, and null while
        /// detached.
        /// </summary>
        public IBinder WindowToken { get; } = new WindowTokenBinder();

        public Android.Content.Res.Resources Resources => Context?.Resources;

        public Android.Content.Res.ColorStateList BackgroundTintList { get; set; }

        public bool IsHardwareAccelerated => false;

        public ViewTreeObserver ViewTreeObserver => viewTreeObserver ??= new ViewTreeObserver();

        public virtual ViewPropertyAnimator Animate() => new ViewPropertyAnimator(this);

        public virtual void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        public virtual void SetPaddingRelative(int start, int top, int end, int bottom) => SetPadding(start, top, end, bottom);

        public virtual void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

        public virtual void SetBackgroundResource(int resid) => Background = new ResourceDrawable(resid);

        public virtual void SetBackgroundDrawable(Drawable background) => Background = background;

        public void SetLayerType(LayerType layerType, Paint paint) => LayerType = layerType;

        public void SetTag(int key, Java.Lang.Object tag) => keyedTags[key] = tag;

        public Java.Lang.Object GetTag(int key) => keyedTags.TryGetValue(key, out var tag) ? tag : null;

        /// <summary>
        /// LayoutChange is raised on every call, even when the bounds stay the same, and neither
        /// OnLayout nor OnSizeChanged is called. Android calls OnLayout and its layout-change
        /// listeners only when the bounds change or a layout was requested.
        /// </summary>
        public void Layout(int l, int t, int r, int b)
        {
            int oldLeft = Left, oldTop = Top, oldRight = Right, oldBottom = Bottom;
            Left = l;
            Top = t;
            Right = r;
            Bottom = b;
            LayoutChange?.Invoke(this, new LayoutChangeEventArgs(l, t, r, b, oldLeft, oldTop, oldRight, oldBottom));
        }

        public void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
            OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        /// <summary>
        /// This takes the spec's size in every mode. For an Unspecified spec, Android's default
        /// gives the suggested minimum size instead.
        /// </summary>
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(MeasureSpec.GetSize(widthMeasureSpec), MeasureSpec.GetSize(heightMeasureSpec));
        }

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth;
            MeasuredHeight = measuredHeight;
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
        }

        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
        }

        /// <summary>
        /// Only OnDraw is called here. Android's Draw also draws the background and calls
        /// DispatchDraw for the children.
        /// </summary>
        public virtual void Draw(Canvas canvas) => OnDraw(canvas);

        protected virtual void OnDraw(Canvas canvas)
        {
        }

        protected virtual void DispatchDraw(Canvas canvas)
        {
        }

        public virtual void Invalidate()
        {
        }

        public virtual void RequestLayout()
        {
        }

        /// <summary>
        /// Drawing order only: nothing is drawn here.
        /// </summary>
        public virtual void BringToFront()
        {
        }

        public void ForceLayout()
        {
        }

        protected virtual void OnFinishInflate()
        {
        }

        internal void FinishInflate() => OnFinishInflate();

        protected virtual void OnAttachedToWindow()
        {
        }

        protected virtual void OnDetachedFromWindow()
        {
        }

        internal void AttachedToWindow()
        {
            OnAttachedToWindow();
            ViewAttachedToWindow?.Invoke(this, new ViewAttachedToWindowEventArgs(this));
        }

        internal void DetachedFromWindow()
        {
            OnDetachedFromWindow();
            ViewDetachedFromWindow?.Invoke(this, new ViewDetachedFromWindowEventArgs(this));
        }

        protected virtual void OnVisibilityChanged(View changedView, ViewStates visibility)
        {
        }

        /// <summary>
        /// This adds up Left and Top from this view to the root, with the window at 0,0.
        /// Translations and parents' scroll offsets, which Android takes into account, are ignored.
        /// For example, a view at Top 30 inside a root group at Top 100 gives y 130.
        /// </summary>
        public void GetLocationOnScreen(int[] outLocation)
        {
            outLocation[0] = 0;
            outLocation[1] = 0;
            for (View view = this; view != null; view = view.Parent as View)
            {
                outLocation[0] += view.Left;
                outLocation[1] += view.Top;
            }
        }

        public void GetLocationInWindow(int[] outLocation) => GetLocationOnScreen(outLocation);

        /// <summary>
        /// The frame is the root view's size at 0,0. Android gives the part of the display the
        /// window can see, without the system bars.
        /// </summary>
        public void GetWindowVisibleDisplayFrame(Rect outRect) => outRect.Set(0, 0, RootView.Width, RootView.Height);

        public bool GetGlobalVisibleRect(Rect r)
        {
            var location = new int[2];
            GetLocationOnScreen(location);
            r.Set(location[0], location[1], location[0] + Width, location[1] + Height);
            return IsShown;
        }

        public void GetDrawingRect(Rect outRect) => outRect.Set(ScrollX, ScrollY, ScrollX + Width, ScrollY + Height);

        public virtual bool CanScrollVertically(int direction) => false;

        public virtual bool CanScrollHorizontally(int direction) => false;

        /// <summary>
        /// ScrollChange is raised even when x and y equal the current offsets, whereas Android then
        /// does nothing.
        /// </summary>
        public void ScrollTo(int x, int y)
        {
            int oldX = ScrollX, oldY = ScrollY;
            ScrollX = x;
            ScrollY = y;
            ScrollChange?.Invoke(this, new ScrollChangeEventArgs(x, y, oldX, oldY));
        }

        public void ScrollBy(int x, int y) => ScrollTo(ScrollX + x, ScrollY + y);

        /// <summary>
        /// Runs the action at once: the stand-in has no UI loop, the calling thread is the UI thread.
        /// </summary>
        public bool Post(Action action)
        {
            action();
            return true;
        }

        public bool Post(Java.Lang.IRunnable action)
        {
            action.Run();
            return true;
        }

        /// <summary>
        /// Runs the action after the delay on the thread pool, as a looper would later on.
        /// </summary>
        public bool PostDelayed(Action action, long delayMillis)
        {
            System.Threading.Tasks.Task.Delay(TimeSpan.FromMilliseconds(delayMillis)).ContinueWith(_ => action());
            return true;
        }

        /// <summary>
        /// Nothing is removed, so an action already passed to PostDelayed still runs. Android takes
        /// it off the queue.
        /// </summary>
        public bool RemoveCallbacks(Action action) => true;

        public virtual bool RequestFocus() => RequestFocus(FocusSearchDirection.Down);

        /// <summary>
        /// Any view takes focus and the call returns true, whatever its Focusable, Enabled and
        /// visibility, and OnFocusChanged always gets Down. Android refuses focus, returning false,
        /// to a view that is not focusable, visible and enabled.
        /// </summary>
        public bool RequestFocus(FocusSearchDirection direction)
        {
            if (!focused)
            {
                foreach (var view in RootView.Flatten())
                {
                    if (view != this && view.focused)
                        view.SetFocused(false);
                }
                SetFocused(true);
            }
            return true;
        }

        public virtual void ClearFocus()
        {
            if (focused)
                SetFocused(false);
        }

        void SetFocused(bool value)
        {
            focused = value;
            OnFocusChanged(value, FocusSearchDirection.Down, null);
            focusChangeListener?.OnFocusChange(this, value);
            FocusChange?.Invoke(this, new FocusChangeEventArgs(value));
        }

        protected virtual void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect)
        {
        }

        public View FindFocus()
        {
            foreach (var view in Flatten())
            {
                if (view.focused)
                    return view;
            }
            return null;
        }

        public void CancelPendingInputEvents()
        {
        }

        public bool PerformHapticFeedback(FeedbackConstants feedbackConstant) => true;

        public View FindViewById(int id)
        {
            using var turn = Xamarin.Essentials.MainThread.Enter(); // the tree changes on the main thread
            return FindViewTraversal(id);
        }

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public T FindViewWithTag<T>(Java.Lang.Object tag) where T : View
        {
            foreach (var view in Flatten())
            {
                if (view.Tag != null && view.Tag.Equals(tag))
                    return (T)view;
            }
            return null;
        }

        internal virtual View FindViewTraversal(int id) => id != NoId && Id == id ? this : null;

        internal virtual IEnumerable<View> Flatten()
        {
            yield return this;
        }

        public static View Inflate(Context context, int resource, ViewGroup root)
        {
            return LayoutInflater.From(context).Inflate(resource, root);
        }

        public void SetOnClickListener(IOnClickListener l)
        {
            clickListener = l;
            if (l != null)
                Clickable = true;
        }

        public void SetOnLongClickListener(IOnLongClickListener l)
        {
            longClickListener = l;
            if (l != null)
                LongClickable = true;
        }

        public void SetOnTouchListener(IOnTouchListener l) => touchListener = l;

        public void SetOnKeyListener(IOnKeyListener l) => keyListener = l;

        public void SetOnFocusChangeListener(IOnFocusChangeListener l) => focusChangeListener = l;

        public event EventHandler Click
        {
            add
            {
                click += value;
                Clickable = true;
            }
            remove => click -= value;
        }

        EventHandler click;

        public event EventHandler<LongClickEventArgs> LongClick;

        public event EventHandler<TouchEventArgs> Touch;

        public event EventHandler<KeyEventArgs> KeyPress;

        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public event EventHandler<LayoutChangeEventArgs> LayoutChange;

        public event EventHandler<ScrollChangeEventArgs> ScrollChange;

        public event EventHandler<ViewAttachedToWindowEventArgs> ViewAttachedToWindow;

        public event EventHandler<ViewDetachedFromWindowEventArgs> ViewDetachedFromWindow;

        /// <summary>
        /// The user's tap: raises Click and the click listener, as a tap on an enabled view does.
        /// </summary>
        public virtual bool PerformClick()
        {
            // The Enabled and IsShown checks belong to this stub. Android's PerformClick calls the
            // click listener even on a disabled or hidden view and leaves the enabled check to
            // touch handling.
            using var turn = Xamarin.Essentials.MainThread.Tap(); // the user's input comes on the main thread
            if (!Enabled || !IsShown)
                return false;
            var handled = false;
            if (clickListener != null)
            {
                clickListener.OnClick(this);
                handled = true;
            }
            if (click != null)
            {
                click(this, EventArgs.Empty);
                handled = true;
            }
            return handled;
        }

        public bool CallOnClick() => PerformClick();

        public virtual bool PerformLongClick()
        {
            using var turn = Xamarin.Essentials.MainThread.Tap(); // the user's input comes on the main thread
            if (!Enabled || !IsShown)
                return false;
            var handled = longClickListener?.OnLongClick(this) ?? false;
            if (LongClick != null)
            {
                var args = new LongClickEventArgs(true);
                LongClick(this, args);
                handled |= args.Handled;
            }
            return handled;
        }

        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            using var turn = Xamarin.Essentials.MainThread.Enter(); // the user's input comes on the main thread
            if (!IsShown)
                return false;
            if (touchListener != null && Enabled && touchListener.OnTouch(this, e))
                return true;
            if (Touch != null)
            {
                var args = new TouchEventArgs(true, e);
                Touch(this, args);
                if (args.Handled)
                    return true;
            }
            return OnTouchEvent(e);
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            // Any Up clicks here, with no Down before it and no check that it lies inside the
            // view, and a long-clickable view doesn't claim the event. Android clicks only on an
            // Up that ends a press begun inside the view, and a disabled clickable view consumes
            // the event there without clicking.
            if (e.Action == MotionEventActions.Up && (Clickable || click != null || clickListener != null))
                return PerformClick();
            return Clickable;
        }

        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

        internal bool Contains(MotionEvent e)
        {
            return Width > 0 && Height > 0 && e.GetX() >= Left && e.GetX() < Right && e.GetY() >= Top && e.GetY() < Bottom;
        }

        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            // The key listener runs even on a disabled view, and every action except Down goes to
            // OnKeyUp. Android calls the listener only on an enabled view and sends Multiple
            // actions to OnKeyMultiple.
            if (keyListener != null && keyListener.OnKey(this, e.KeyCode, e))
                return true;
            if (KeyPress != null)
            {
                var args = new KeyEventArgs(true, e.KeyCode, e);
                KeyPress(this, args);
                if (args.Handled)
                    return true;
            }
            return e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : OnKeyUp(e.KeyCode, e);
        }

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => false;

        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e) => false;

        public virtual bool OnKeyPreIme(Keycode keyCode, KeyEvent e) => false;

        /// <summary>
        /// Only id, visibility, enabled, clickable and contentDescription are read. Padding,
        /// background, focusable, alpha and the other View attributes in the layout are ignored.
        /// </summary>
        void ApplyAttributes(IAttributeSet attrs)
        {
            var id = attrs.GetAttributeValue(LayoutInflater.AndroidNamespace, "id");
            if (id != null)
                Id = AppResources.ResolveId(id);
            switch (attrs.GetAttributeValue(LayoutInflater.AndroidNamespace, "visibility"))
            {
                case "gone":
                    visibility = ViewStates.Gone;
                    break;
                case "invisible":
                    visibility = ViewStates.Invisible;
                    break;
            }
            if (attrs.GetAttributeValue(LayoutInflater.AndroidNamespace, "enabled") == "false")
                Enabled = false;
            if (attrs.GetAttributeValue(LayoutInflater.AndroidNamespace, "clickable") == "true")
                Clickable = true;
            var description = attrs.GetAttributeValue(LayoutInflater.AndroidNamespace, "contentDescription");
            if (description != null)
                ContentDescription = AppResources.ResolveText(description);
        }

        public class MeasureSpec
        {
            const int ModeMask = 0x3 << 30;

            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & ~ModeMask) | ((int)mode & ModeMask);

            public static int GetSize(int measureSpec) => measureSpec & ~ModeMask;

            public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & ModeMask);
        }

        [Register("android/view/View$OnClickListener", DoNotGenerateAcw = true)]
        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }

        [Register("android/view/View$OnLongClickListener", DoNotGenerateAcw = true)]
        public interface IOnLongClickListener : IJavaObject
        {
            bool OnLongClick(View v);
        }

        [Register("android/view/View$OnTouchListener", DoNotGenerateAcw = true)]
        public interface IOnTouchListener : IJavaObject
        {
            bool OnTouch(View v, MotionEvent e);
        }

        [Register("android/view/View$OnKeyListener", DoNotGenerateAcw = true)]
        public interface IOnKeyListener : IJavaObject
        {
            bool OnKey(View v, Keycode keyCode, KeyEvent e);
        }

        [Register("android/view/View$OnFocusChangeListener", DoNotGenerateAcw = true)]
        public interface IOnFocusChangeListener : IJavaObject
        {
            void OnFocusChange(View v, bool hasFocus);
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }

            public MotionEvent Event { get; }
        }

        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e)
            {
                Handled = handled;
                KeyCode = keyCode;
                Event = e;
            }

            public bool Handled { get; set; }

            public Keycode KeyCode { get; }

            public KeyEvent Event { get; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus)
            {
                HasFocus = hasFocus;
            }

            public bool HasFocus { get; }
        }

        public class LayoutChangeEventArgs : EventArgs
        {
            public LayoutChangeEventArgs(int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
            {
                Left = left;
                Top = top;
                Right = right;
                Bottom = bottom;
                OldLeft = oldLeft;
                OldTop = oldTop;
                OldRight = oldRight;
                OldBottom = oldBottom;
            }

            public int Left { get; }

            public int Top { get; }

            public int Right { get; }

            public int Bottom { get; }

            public int OldLeft { get; }

            public int OldTop { get; }

            public int OldRight { get; }

            public int OldBottom { get; }
        }

        public class ScrollChangeEventArgs : EventArgs
        {
            public ScrollChangeEventArgs(int scrollX, int scrollY, int oldScrollX, int oldScrollY)
            {
                ScrollX = scrollX;
                ScrollY = scrollY;
                OldScrollX = oldScrollX;
                OldScrollY = oldScrollY;
            }

            public int ScrollX { get; }

            public int ScrollY { get; }

            public int OldScrollX { get; }

            public int OldScrollY { get; }
        }

        public class ViewAttachedToWindowEventArgs : EventArgs
        {
            public ViewAttachedToWindowEventArgs(View attachedView)
            {
                AttachedView = attachedView;
            }

            public View AttachedView { get; }
        }

        public class ViewDetachedFromWindowEventArgs : EventArgs
        {
            public ViewDetachedFromWindowEventArgs(View detachedView)
            {
                DetachedView = detachedView;
            }

            public View DetachedView { get; }
        }
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 1073741824,
        AtMost = -2147483648,
    }

    public enum FeedbackConstants
    {
        LongPress = 0,
        VirtualKey = 1,
        KeyboardTap = 3,
    }

    /// <summary>
    /// Stand-in for Android.Util.Property as View's animatable properties name it.
    /// </summary>
    public class Property : Java.Lang.Object
    {
        public Property(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>
    /// Stand-in for Android.Views.ViewPropertyAnimator: sets the end values at once.
    /// </summary>
    public class ViewPropertyAnimator : Java.Lang.Object
    {
        readonly View view;

        internal ViewPropertyAnimator(View view)
        {
            this.view = view;
        }

        public ViewPropertyAnimator Alpha(float value)
        {
            view.Alpha = value;
            return this;
        }

        public ViewPropertyAnimator ScaleX(float value)
        {
            view.ScaleX = value;
            return this;
        }

        public ViewPropertyAnimator ScaleY(float value)
        {
            view.ScaleY = value;
            return this;
        }

        public ViewPropertyAnimator TranslationX(float value)
        {
            view.TranslationX = value;
            return this;
        }

        public ViewPropertyAnimator TranslationY(float value)
        {
            view.TranslationY = value;
            return this;
        }

        public ViewPropertyAnimator Rotation(float value)
        {
            view.Rotation = value;
            return this;
        }

        public ViewPropertyAnimator SetDuration(long duration) => this;

        public ViewPropertyAnimator SetStartDelay(long delay) => this;

        public ViewPropertyAnimator SetInterpolator(ITimeInterpolator interpolator) => this;

        /// <summary>
        /// The listener is never called, so its start and end callbacks don't run as they would on
        /// Android.
        /// </summary>
        public ViewPropertyAnimator SetListener(Animator.IAnimatorListener listener) => this;

        /// <summary>
        /// The end values are already set, so the animation has ended: the action runs at once.
        /// </summary>
        public ViewPropertyAnimator WithEndAction(Action action)
        {
            action();
            return this;
        }

        public void Start()
        {
        }

        public void Cancel()
        {
        }
    }

    sealed class WindowTokenBinder : Java.Lang.Object, IBinder
    {
    }

    /// <summary>
    /// Stand-in for ViewRootImpl: the parent of a window's root view while the window shows (an activity's
    /// content until it is destroyed, a dialog's while it shows).
    /// </summary>
    sealed class ViewRoot : Java.Lang.Object, IViewParent
    {
        IViewParent IViewParent.Parent => null;

        public void RequestLayout()
        {
        }

        public void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
        }

        internal static void Attach(View root)
        {
            if (root != null && root.Parent == null)
                root.Parent = new ViewRoot();
        }

        internal static void Detach(View root)
        {
            if (root?.Parent is ViewRoot)
                root.Parent = null;
        }
    }
}
