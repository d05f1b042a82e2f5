// Stand-in for Android.Gms.Tasks.Task (Play Services tasks) and the Android.Gms.Extensions awaiter
// that lets C# await one: a task made already finished, with a result or an exception.
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Android.Gms.Tasks
{
    [Register("com/google/android/gms/tasks/Task", DoNotGenerateAcw = true)]
    public class Task : Java.Lang.Object
    {
        Task(Java.Lang.Object result, Java.Lang.Exception exception)
        {
            Result = result;
            Exception = exception;
        }

        public bool IsComplete => true;

        public bool IsSuccessful => Exception == null;

        public Java.Lang.Object Result { get; }

        public Java.Lang.Exception Exception { get; }

        internal static Task Completed(Java.Lang.Object result)
        {
            return new Task(result, null);
        }
    }
}
