// Stand-in for Xamarin.Essentials.Platform (the Android part of Xamarin.Essentials): it follows the
// activities' lifecycle through the application's activity lifecycle callbacks, keeping the current
// (last created or resumed) activity and raising ActivityStateChanged for each step.
using System;
using Android.App;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        static Application registered;

        /// <summary>
        /// Held as a strong reference here; Xamarin.Essentials keeps the current activity through a
        /// weak reference, so it does not keep an activity alive.
        /// </summary>
        public static Activity CurrentActivity { get; private set; }

        public static event EventHandler<ActivityStateChangedEventArgs> ActivityStateChanged;

        public static void Init(Application application)
        {
            if (application == null || application == registered)
                return;
            registered = application;
            application.RegisterActivityLifecycleCallbacks(new LifecycleCallbacks());
        }

        public static void Init(Activity activity, Bundle bundle)
        {
            Init(Application.Context as Application);
            CurrentActivity = activity;
        }

        static void OnStateChanged(Activity activity, ActivityState state)
        {
            if (state == ActivityState.Created || state == ActivityState.Resumed)
                CurrentActivity = activity;
            else if (state == ActivityState.Destroyed && CurrentActivity == activity)
                CurrentActivity = null;
            ActivityStateChanged?.Invoke(null, new ActivityStateChangedEventArgs(activity, state));
        }

        sealed class LifecycleCallbacks : Java.Lang.Object, Application.IActivityLifecycleCallbacks
        {
            public void OnActivityCreated(Activity activity, Bundle savedInstanceState) => OnStateChanged(activity, ActivityState.Created);

            public void OnActivityStarted(Activity activity) => OnStateChanged(activity, ActivityState.Started);

            public void OnActivityResumed(Activity activity) => OnStateChanged(activity, ActivityState.Resumed);

            public void OnActivityPaused(Activity activity) => OnStateChanged(activity, ActivityState.Paused);

            public void OnActivityStopped(Activity activity) => OnStateChanged(activity, ActivityState.Stopped);

            public void OnActivitySaveInstanceState(Activity activity, Bundle outState) => OnStateChanged(activity, ActivityState.SaveInstanceState);

            public void OnActivityDestroyed(Activity activity) => OnStateChanged(activity, ActivityState.Destroyed);
        }
    }

    public enum ActivityState
    {
        Created,
        Resumed,
        Paused,
        Destroyed,
        SaveInstanceState,
        Started,
        Stopped
    }

    public class ActivityStateChangedEventArgs : EventArgs
    {
        public ActivityStateChangedEventArgs(Activity activity, ActivityState state)
        {
            Activity = activity;
            State = state;
        }

        public Activity Activity { get; }

        public ActivityState State { get; }
    }
}
