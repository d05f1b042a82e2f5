// Stand-in for Android.App.Activity and Result (Mono.Android): a screen. The host stand-in
// (AndroidHost) creates it for an intent and runs its lifecycle; its content view is inflated from
// the app's layout XML, and FindViewById searches that view tree, which is in its window until it is destroyed.
using System;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Java.Interop;

namespace Android.App
{
    [Register("android/app/Activity", DoNotGenerateAcw = true)]
    public class Activity : ContextWrapper
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/app/Activity", typeof(Activity));

        Window window;
        Resources.Theme theme;

        public Activity()
        {
        }

        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;

        /// <summary>
        /// Where the host is in running this activity's lifecycle.
        /// </summary>
        internal ActivityState State { get; set; }

        /// <summary>
        /// The activity that started this one for a result, and the request code it gave.
        /// </summary>
        internal (Activity Caller, int RequestCode)? ResultTarget { get; set; }

        internal Result ResultCode { get; private set; } = Result.Canceled;

        internal Intent ResultData { get; private set; }

        public Intent Intent { get; set; }

        public Application Application { get; internal set; }

        public string Title { get; set; }

        public Window Window => window ??= new Window(this);

        public IWindowManager WindowManager => GetSystemService(WindowService) as IWindowManager;

        public override Resources.Theme Theme => theme ??= Resources.NewTheme();

        public LayoutInflater LayoutInflater => LayoutInflater.From(this);

        /// <summary>
        /// The root of the view tree SetContentView set.
        /// </summary>
        public View ContentView { get; private set; }

        /// <summary>
        /// Always null here; Android returns the view that has focus in this window.
        /// </summary>
        public View CurrentFocus => null;

        public bool IsFinishing { get; private set; }

        public bool IsDestroyed => State == ActivityState.Destroyed;

        public ComponentName ComponentName => new ComponentName(this, GetType());

        public override Context ApplicationContext => Application ?? base.ApplicationContext;

        public virtual void SetContentView(int layoutResID)
        {
            SetContentView(LayoutInflater.From(this).Inflate(layoutResID, null));
        }

        public virtual void SetContentView(View view)
        {
            ViewRoot.Detach(ContentView);
            ContentView = view;
            ViewRoot.Attach(view);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return ContentView?.FindViewById<T>(id);
        }

        public View FindViewById(int id)
        {
            return FindViewById<View>(id);
        }

        public void RunOnUiThread(Action action)
        {
            Xamarin.Essentials.MainThread.Invoke(action);
        }

        public void RunOnUiThread(Java.Lang.IRunnable action)
        {
            Xamarin.Essentials.MainThread.Invoke(action.Run);
        }

        public virtual void StartActivityForResult(Intent intent, int requestCode)
        {
            AndroidHost.StartActivity(this, intent, requestCode);
        }

        public void SetResult(Result resultCode)
        {
            SetResult(resultCode, null);
        }

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        /// <summary>
        /// Closes the screen: the host runs OnPause, OnStop and OnDestroy, resumes the one below and
        /// hands the result to the activity that asked for it.
        /// </summary>
        public virtual void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            AndroidHost.Finish(this);
        }

        public virtual void FinishAffinity()
        {
            AndroidHost.FinishAll();
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        /// <summary>
        /// No prompt is shown. Each permission's state from AndroidHost.CheckPermission goes
        /// straight to OnRequestPermissionsResult before this method returns, while Android asks
        /// the user and answers later.
        /// </summary>
        public virtual void RequestPermissions(string[] permissions, int requestCode)
        {
            var results = Array.ConvertAll(permissions, AndroidHost.CheckPermission);
            OnRequestPermissionsResult(requestCode, permissions, results);
        }

        /// <summary>
        /// Always false here; Android can return true once the user has denied the permission.
        /// </summary>
        public virtual bool ShouldShowRequestPermissionRationale(string permission) => false;

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
        }

        public virtual void OnConfigurationChanged(Configuration newConfig)
        {
        }

        public virtual void OnWindowFocusChanged(bool hasFocus)
        {
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnPostCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPostResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        protected virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
        }

        internal void MarkFinishing() => IsFinishing = true;

        internal void AttachBase(Context context) => AttachBaseContext(context);

        internal void PerformCreate(Bundle savedInstanceState)
        {
            State = ActivityState.Created;
            OnCreate(savedInstanceState);
            OnPostCreate(savedInstanceState);
            // One destroyed in OnCreate (it closed the app's activities, or ended its process) was
            // created and gone before the callbacks hear of it here, so they are not told of it now.
            if (State != ActivityState.Destroyed)
                Application?.Dispatch(c => c.OnActivityCreated(this, savedInstanceState));
        }

        internal void PerformStart()
        {
            OnStart();
            State = ActivityState.Started;
            Application?.Dispatch(c => c.OnActivityStarted(this));
        }

        internal void PerformRestart()
        {
            OnRestart();
            PerformStart();
        }

        internal void PerformResume()
        {
            OnResume();
            OnPostResume();
            State = ActivityState.Resumed;
            Application?.Dispatch(c => c.OnActivityResumed(this));
        }

        internal void PerformPause()
        {
            OnPause();
            State = ActivityState.Paused;
            Application?.Dispatch(c => c.OnActivityPaused(this));
        }

        internal void PerformStop()
        {
            // The bundle is dropped after this call. Android keeps the saved state to hand back
            // when the activity is recreated.
            OnSaveInstanceState(new Bundle());
            OnStop();
            State = ActivityState.Stopped;
            Application?.Dispatch(c => c.OnActivityStopped(this));
        }

        internal void PerformDestroy()
        {
            ViewRoot.Detach(ContentView);
            OnDestroy();
            State = ActivityState.Destroyed;
            Application?.Dispatch(c => c.OnActivityDestroyed(this));
        }

        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);

        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
    }

    internal enum ActivityState
    {
        Initialized,
        Created,
        Started,
        Resumed,
        Paused,
        Stopped,
        Destroyed,
    }

    public enum Result
    {
        Canceled = 0,
        FirstUser = 1,
        Ok = -1,
    }
}
