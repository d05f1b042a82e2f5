// Stand-in for Android.App.Application (Mono.Android): the app's process-wide object. The one made
// for the process (by AndroidHost.StartApplication, or by the parameterless constructor) becomes
// Application.Context, as Android makes it the application context.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Content;
using Android.Runtime;
using Java.Interop;

namespace Android.App
{
    [Register("android/app/Application", DoNotGenerateAcw = true)]
    public class Application : ContextWrapper
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/app/Application", typeof(Application));

        static Context context;

        public Application()
        {
            context = this;
        }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public static Context Context => context;

        /// <summary>
        /// The name of the process (API 28): the app runs in its main process, named as its package.
        /// </summary>
        public static string ProcessName => AndroidHost.PackageName;

        public override Context ApplicationContext => this;

        public override JniPeerMembers JniPeerMembers => _members;

        internal static void SetContext(Context value)
        {
            context = value;
        }

        readonly List<IActivityLifecycleCallbacks> lifecycleCallbacks = new List<IActivityLifecycleCallbacks>();

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => lifecycleCallbacks.Add(callback);

        internal void Dispatch(Action<IActivityLifecycleCallbacks> call) => lifecycleCallbacks.ToList().ForEach(call);

        public interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityStarted(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityStopped(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityDestroyed(Activity activity);
        }

        public virtual void OnCreate()
        {
        }

        public virtual void OnTrimMemory([GeneratedEnum] TrimMemory level)
        {
        }

        public virtual void OnLowMemory()
        {
        }
    }
}
