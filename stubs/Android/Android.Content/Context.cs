// Stand-in for Android.Content.Context and ContextWrapper (Mono.Android): the app's access to the
// system. Package, resources and services come from the host stand-in (Android.App.AndroidHost);
// starting an activity or sending a broadcast is done by the host.
using System;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Java.Interop;

namespace Android.Content
{
    /// <summary>
    /// Only ApplicationContext is forwarded to the base context in this stub. Everything else comes
    /// from AndroidHost. Android's ContextWrapper hands every call to its base context.
    /// </summary>
    [Register("android/content/Context", DoNotGenerateAcw = true)]
    public abstract class Context : Java.Lang.Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/content/Context", typeof(Context));

        public const string ActivityService = "activity";
        public const string AlarmService = "alarm";
        public const string ClipboardService = "clipboard";
        public const string ConnectivityService = "connectivity";
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";
        public const string LocationService = "location";
        public const string NotificationService = "notification";
        public const string PowerService = "power";
        public const string VibratorService = "vibrator";
        public const string WifiService = "wifi";
        public const string WindowService = "window";

        protected Context()
        {
        }

        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;

        public virtual string PackageName => AndroidHost.PackageName;

        public virtual PackageManager PackageManager => AndroidHost.PackageManager;

        public virtual Resources Resources => AndroidHost.Resources;

        public virtual Resources.Theme Theme => AndroidHost.Theme;

        public virtual Context ApplicationContext => Application.Context;

        public virtual ApplicationInfo ApplicationInfo => AndroidHost.PackageManager.GetApplicationInfo(PackageName, 0);

        /// <summary>
        /// This stub gives the system class loader. Android gives the class loader of the app's own
        /// package.
        /// </summary>
        public virtual Java.Lang.ClassLoader ClassLoader => Java.Lang.ClassLoader.SystemClassLoader;

        /// <summary>
        /// The system service of that name (one per name for the process), or null when the host has none.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name) => AndroidHost.GetSystemService(name);

        public virtual void StartActivity(Intent intent) => AndroidHost.StartActivity(this, intent, null);

        public void StartActivity(Type type) => StartActivity(new Intent(this, type));

        public virtual void SendBroadcast(Intent intent) => AndroidHost.SendBroadcast(this, intent);

        public virtual Permission CheckSelfPermission(string permission) => AndroidHost.CheckPermission(permission);

        public string GetString(int resId) => Resources.GetString(resId);

        /// <summary>
        /// Any id gives a new drawable that only keeps the id. Android resolves the id through the
        /// resources and throws Resources.NotFoundException when no such resource exists.
        /// </summary>
        public Android.Graphics.Drawables.Drawable GetDrawable(int id) => new Android.Graphics.Drawables.ResourceDrawable(id);

        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);

        public TypedArray ObtainStyledAttributes(int[] attrs) => Theme.ObtainStyledAttributes(attrs);

        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs) => ObtainStyledAttributes(set, attrs, 0, 0);

        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes)
        {
            return Theme.ObtainStyledAttributes(set, attrs, defStyleAttr, defStyleRes);
        }
    }

    [Register("android/content/ContextWrapper", DoNotGenerateAcw = true)]
    public class ContextWrapper : Context
    {
        public ContextWrapper(Context @base)
        {
            BaseContext = @base;
        }

        protected ContextWrapper()
        {
        }

        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Context BaseContext { get; private set; }

        protected virtual void AttachBaseContext(Context @base)
        {
            // A second call silently replaces the base here. Android's ContextWrapper throws
            // IllegalStateException when a base context is already set.
            BaseContext = @base;
        }

        public override Context ApplicationContext => BaseContext?.ApplicationContext ?? base.ApplicationContext;
    }

    /// <summary>
    /// The levels Application.OnTrimMemory is called with.
    /// </summary>
    public enum TrimMemory
    {
        RunningModerate = 5,
        RunningLow = 10,
        RunningCritical = 15,
        UiHidden = 20,
        Background = 40,
        Moderate = 60,
        Complete = 80,
    }
}
