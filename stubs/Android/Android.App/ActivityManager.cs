// Stand-in for Android.App.ActivityManager (Mono.Android): the system's view of the app's process,
// which here is the one main process named as the package.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    [Register("android/app/ActivityManager", DoNotGenerateAcw = true)]
    public class ActivityManager : Java.Lang.Object
    {
        protected ActivityManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public static ActivityManager FromContext(Context context) => context.GetSystemService(Context.ActivityService) as ActivityManager;

        public IList<RunningAppProcessInfo> RunningAppProcesses => new List<RunningAppProcessInfo>
        {
            new RunningAppProcessInfo { Pid = OS.Process.MyPid(), ProcessName = AndroidHost.PackageName },
        };

        [Register("android/app/ActivityManager$RunningAppProcessInfo", DoNotGenerateAcw = true)]
        public class RunningAppProcessInfo : Java.Lang.Object
        {
            public int Pid { get; set; }

            public string ProcessName { get; set; }
        }
    }
}
